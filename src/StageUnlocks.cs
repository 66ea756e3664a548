/// <summary>
/// Highest stage unlocked, kept by SaveManager. Stage buttons gate on Stats instead.
/// </summary>
public static class StageUnlocks
{
    public static int stageUnlocked;
}
