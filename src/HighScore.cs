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

        switch (difficulty)
        {
            case App.DifficultyMode.Easy:
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Score_Easy, score);
                break;

            case App.DifficultyMode.Normal:
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Score_Normal, score);
                break;

            case App.DifficultyMode.Hard:
                AchievementManager.TryAchievementAgainstRequirement(Achievement.Score_Hard, score);
                break;
        }

        if (score <= GetHighScoreForSpecificDifficulty(difficulty))
        {
            return false;
        }

        switch (difficulty)
        {
            case App.DifficultyMode.Easy:
                highScoreEasy = score;
                break;

            case App.DifficultyMode.Normal:
                highScoreNormal = score;
                break;

            case App.DifficultyMode.Hard:
                highScoreHard = score;
                break;
        }

        return true;
    }
}
