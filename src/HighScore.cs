/// <summary>
/// Best score per difficulty, kept by SaveManager. 0 means no score yet.
/// </summary>
public static class HighScore
{
    public static int highScoreEasy;
    public static int highScoreNormal;
    public static int highScoreHard;

    public static int GetHighScoreForCurrentDifficulty()
    {
        return GetHighScoreForSpecificDifficulty(App.difficultyConfig.difficulty);
    }

    public static int GetHighScoreForSpecificDifficulty(App.DifficultyMode difficulty)
    {
        switch (difficulty)
        {
            case App.DifficultyMode.Easy:
                return highScoreEasy;

            case App.DifficultyMode.Normal:
                return highScoreNormal;

            case App.DifficultyMode.Hard:
                return highScoreHard;
        }

        return 0;
    }

    /// <summary>
    /// Called once per game over. Returns true if the score beats the current difficulty's best,
    /// which it then replaces; a tie is not a new high score.
    /// </summary>
    public static bool TrySetNewHighScore(int score)
    {
        App.DifficultyMode difficulty = App.difficultyConfig.difficulty;
        bool newHighScore = score > GetHighScoreForSpecificDifficulty(difficulty);

        switch (difficulty)
        {
            case App.DifficultyMode.Easy:
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Score_Easy, score);
                if (newHighScore) highScoreEasy = score;
                break;

            case App.DifficultyMode.Normal:
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Score_Normal, score);
                if (newHighScore) highScoreNormal = score;
                break;

            case App.DifficultyMode.Hard:
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Score_Hard, score);
                if (newHighScore) highScoreHard = score;
                break;
        }

        return newHighScore;
    }
}
