/// <summary>
/// Each value is its index in AchievementManager's arrays and its save key, so values must keep
/// their numbers; new ones belong at the end.
/// </summary>
public enum Achievement
{
    None,
    Unlock_OneMod,
    Unlock_AllCores,
    Unlock_AllBatteries,
    Unlock_AllAux,
    Unlock_AllMods,
    Grind_AbsorbBullets,
    Grind_CollectCoins,
    Grind_KillGhosts,
    Grind_StunEnemies,
    DeflectEnemiesWithShield,
    PopChainOfSize,
    PopChainOfSize_Large,
    PowerupCap_Speed,
    PowerupCap_EMP,
    PowerupCap_Beam,
    PowerupCap_All,
    GetFullWaveBonus,
    Reach_Wave_Easy,
    Reach_Wave_Normal,
    Reach_Wave_Hard,
    Score_Easy,
    Score_Normal,
    Score_Hard,
    Unlock_AllAchievements
}
