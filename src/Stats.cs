using UnityEngine;

/// <summary>
/// Lifetime counters and the best wave per difficulty, kept by SaveManager. 0 means no record.
/// </summary>
public static class Stats
{
    public static int ghostsDestroyed;
    public static int ghostsStunned;
    public static int bulletsAbsorbed;
    public static int coinsCollected;
    public static int highestLevelEasy;
    public static int highestLevelNormal;
    public static int highestLevelHard;

    public static int GetHighestLevelReached(App.DifficultyMode difficulty)
    {
        switch (difficulty)
        {
            case App.DifficultyMode.Easy:
                return highestLevelEasy;

            case App.DifficultyMode.Normal:
                return highestLevelNormal;

            case App.DifficultyMode.Hard:
                return highestLevelHard;
        }

        return 0;
    }

    /// <summary>
    /// Called as each wave starts, with its 1-based number. Raises the record for the current
    /// difficulty and checks the wave and lifetime achievements.
    /// </summary>
    public static void RecordLevelReached(int levelFriendly)
    {
        switch (App.difficultyConfig.difficulty)
        {
            case App.DifficultyMode.Easy:
                highestLevelEasy = Mathf.Max(highestLevelEasy, levelFriendly);
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Reach_Wave_Easy, levelFriendly);
                break;

            case App.DifficultyMode.Normal:
                highestLevelNormal = Mathf.Max(highestLevelNormal, levelFriendly);
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Reach_Wave_Normal, levelFriendly);
                break;

            case App.DifficultyMode.Hard:
                highestLevelHard = Mathf.Max(highestLevelHard, levelFriendly);
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Reach_Wave_Hard, levelFriendly);
                break;
        }

        AchievementManager.TryGrindAchievements();
    }
}
