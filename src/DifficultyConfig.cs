using UnityEngine;

/// <summary>
/// One stage: its difficulty, names, background, enemy tuning and leaderboard.
/// </summary>
public class DifficultyConfig : ScriptableObject
{
    public App.DifficultyMode difficulty;
    [Tooltip("Index of this config in App.difficultyConfigs; saved as AppSettings.difficulty.")]
    public int stageIndex;

    [Header("Text")]
    public string stageNameLocalisationKey;
    public string flavourTextLocalisationKey;
    [Tooltip("Untranslated name for analytics.")]
    public string stageFriendlyName;

    [Header("Stage")]
    public int backgroundSceneIndex;
    public bool showTutorials;

    [Header("Tuning")]
    public float enemySpeedMultiplier = 1f;
    public float enemyAttackRateMultiplier = 1f;
    public int scoreMultiplier = 1;

    [Header("Leaderboards")]
    [SerializeField] private int gameJoltLeaderboardID;
    [SerializeField] private int gameJoltLeaderboardID_SpecialEvent;

    /// <summary>
    /// Special event builds post to their own table, so event scores stay apart.
    /// </summary>
    public int GetGameJoltLeaderboardID()
    {
        if (App.appConfig.specialEventBuild)
        {
            return gameJoltLeaderboardID_SpecialEvent;
        }

        return gameJoltLeaderboardID;
    }
}
