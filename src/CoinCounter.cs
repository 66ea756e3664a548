/// <summary>
/// Coins picked up in a run go straight into the saved total. The money display on the game over
/// screen then counts up from the last amount it showed to the new total.
/// </summary>
public static class CoinCounter
{
    public static void CoinAcquired()
    {
        Coins.AddCoins(1);
    }
}
