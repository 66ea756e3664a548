/// <summary>
/// The player's coin purse, kept by SaveManager.
/// </summary>
public static class Coins
{
    public static int coins;

    /// <summary>
    /// The amount the money display last showed, so it can count on from there in the next scene.
    /// </summary>
    public static int lastDisplayedCoinsInUI;

    public static event System.Action OnCoinsChanged;

    public static void AddCoins(int amount)
    {
        coins += amount;
        CoinsChanged();
    }

    /// <summary>
    /// Spends only if the purse holds the whole price; otherwise nothing changes.
    /// </summary>
    public static bool TryToSpendCoins(int price)
    {
        if (coins < price)
        {
            return false;
        }

        coins -= price;
        CoinsChanged();
        return true;
    }

    private static void CoinsChanged()
    {
        if (OnCoinsChanged != null)
        {
            OnCoinsChanged();
        }
    }
}
