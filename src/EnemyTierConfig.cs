/// <summary>
/// Multipliers that one enemy tier applies to its EnemyConfig values.
/// </summary>
[System.Serializable]
public class EnemyTierConfig
{
    public int xPoints = 1;
    public float xMoveSpeed = 1f;
    public float xShootDelay = 1f;
    public int xVolleyCount = 1;
    public float xVolleyDelay = 1f;
}
