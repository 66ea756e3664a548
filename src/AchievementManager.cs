using UnityEngine;

/// <summary>
/// Unlocks achievements once: sets the flag, shows the pop-up, unlocks the Game Jolt trophy and
/// saves. Arrays are indexed by (int)Achievement.
/// </summary>
public static class AchievementManager
{
    private static readonly int achievementCount = System.Enum.GetValues(typeof(Achievement)).Length;

    /// <summary>
    /// Allocated here, so SaveManager can load into it before any scene runs.
    /// </summary>
    public static bool[] unlockedAchievements = new bool[achievementCount];

    /// <summary>
    /// Set by the host, one config for each Achievement value; index 0 (None) may be null.
    /// </summary>
    public static AchievementConfig[] achievementConfigs = new AchievementConfig[achievementCount];

    public static AchievementConfig GetAchievementConfigByIndex(int index)
    {
        return achievementConfigs[index];
    }

    /// <summary>
    /// The caller has seen the condition met, so this unlocks straight away.
    /// </summary>
    public static void AchievementRequirementMet(Achievement achievement)
    {
        Unlock(achievement);
    }

    /// <summary>
    /// Unlocks when the value reaches the config's requirement, e.g. a chain of 10 against 10.
    /// A bigger chain also tries the large-chain achievement.
    /// </summary>
    public static void TryAchievementAgainstRequirement(Achievement achievement, int value)
    {
        AchievementConfig config = GetAchievementConfigByIndex((int)achievement);
        if (config != null && value >= config.requirement)
        {
            Unlock(achievement);
        }

        if (achievement == Achievement.PopChainOfSize)
        {
            TryAchievementAgainstRequirement(Achievement.PopChainOfSize_Large, value);
        }
    }

    /// <summary>
    /// Owning every mod of a category, and then of all three.
    /// </summary>
    public static void TryRobotModAchievements()
    {
        if (RobotMods.instance == null)
        {
            return;
        }

        bool allCores = AllTrue(RobotMods.instance.unlockedMods_Core);
        bool allBatteries = AllTrue(RobotMods.instance.unlockedMods_Battery);
        bool allAux = AllTrue(RobotMods.instance.unlockedMods_Aux);

        if (allCores) { Unlock(Achievement.Unlock_AllCores); }
        if (allBatteries) { Unlock(Achievement.Unlock_AllBatteries); }
        if (allAux) { Unlock(Achievement.Unlock_AllAux); }
        if (allCores && allBatteries && allAux) { Unlock(Achievement.Unlock_AllMods); }
    }

    /// <summary>
    /// Lifetime totals from Stats against each grind achievement's requirement.
    /// </summary>
    public static void TryGrindAchievements()
    {
        TryAchievementAgainstRequirement(Achievement.Grind_AbsorbBullets, Stats.bulletsAbsorbed);
        TryAchievementAgainstRequirement(Achievement.Grind_CollectCoins, Stats.coinsCollected);
        TryAchievementAgainstRequirement(Achievement.Grind_KillGhosts, Stats.ghostsDestroyed);
        TryAchievementAgainstRequirement(Achievement.Grind_StunEnemies, Stats.ghostsStunned);
    }

    private static void Unlock(Achievement achievement)
    {
        if (achievement == Achievement.None || unlockedAchievements[(int)achievement])
        {
            return;
        }

        unlockedAchievements[(int)achievement] = true;
        Debug.Log("Achievement unlocked: " + achievement);

        AchievementConfig config = GetAchievementConfigByIndex((int)achievement);
        if (config != null)
        {
            if (AchievementCanvas.instance != null)
            {
                AchievementCanvas.instance.AddUnlockToQueue(config);
            }
            if (App.PlatformUsesGameJolt() && config.gameJoltTrophyID > 0 && GameJoltScript.HasSignedInUser())
            {
                GameJoltScript.UnlockTrophy(config.gameJoltTrophyID);
            }
        }

        if (SaveManager.IsInitialised())
        {
            SaveManager.SaveAllData(commitToDisk: true);
        }

        TryCollectionAchievements();
    }

    /// <summary>
    /// Achievements for holding a set of other achievements.
    /// </summary>
    private static void TryCollectionAchievements()
    {
        if (IsUnlocked(Achievement.PowerupCap_Speed) && IsUnlocked(Achievement.PowerupCap_EMP) && IsUnlocked(Achievement.PowerupCap_Beam))
        {
            Unlock(Achievement.PowerupCap_All);
        }

        for (int i = 1; i < achievementCount; i++)
        {
            if (!unlockedAchievements[i] && i != (int)Achievement.Unlock_AllAchievements)
            {
                return;
            }
        }
        Unlock(Achievement.Unlock_AllAchievements);
    }

    private static bool IsUnlocked(Achievement achievement)
    {
        return unlockedAchievements[(int)achievement];
    }

    private static bool AllTrue(bool[] flags)
    {
        for (int i = 0; i < flags.Length; i++)
        {
            if (!flags[i])
            {
                return false;
            }
        }
        return flags.Length > 0;
    }
}
