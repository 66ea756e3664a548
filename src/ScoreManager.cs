using UnityEngine;

//Add (and potentially remove) score through this class.
//The score value is stored here which is then checked by the score-tracker UI elements.
//The score can also be added to by collecting points/currency during play.
public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;

    [SerializeField] private int fullWaveBonus = 100;

    private int score;
    private int multiplier;

    private void Awake()
    {
        instance = this;
    }

    //Include any value manipulation here (buffs etc.)
    public static void AddScoreFromKill(int value, Vector3 worldPos)
    {
        // A multiplier of 0 (the reset value) or below still scores at least 1x.
        int multiplier = instance.multiplier;
        if (multiplier < 1)
        {
            multiplier = 1;
        }
        AddScore(value * multiplier);
        // The popup gets the base value and multiplier separately, not the product.
        HUD.instance.ShowScorePopup(value, multiplier, worldPos);
    }

    public static void AddScore(int value)
    {
        instance.score += value;
        ScoreDisplay.instance.ShowScore(instance.score);
    }

    public static int GetScore()
    {
        return instance.score;
    }

    private void ShowMultiplier()
    {
        HUD.instance.ShowMultiplier(multiplier);
    }

    public static void SetMultiplier(int amount)
    {
        instance.multiplier = amount;
        instance.ShowMultiplier();
    }

    public static void ResetMultiplier()
    {
        instance.multiplier = 0;
        instance.ShowMultiplier();
    }

    public static void AddFullWaveBonus()
    {
        // Example: 100 bonus, difficulty multiplier 2, level 3 gives 600.
        int bonus = instance.fullWaveBonus *
                    App.difficultyConfig.scoreMultiplier;
        bonus *= LevelProgression.GetLevelFriendly();
        AddScore(bonus);
        HUD.instance.ShowFullWaveBonusText(bonus);

        AchievementManager.AchievementRequirementMet
                                   (Achievement.GetFullWaveBonus);
    }

    public float GetScoreAsProgressToHighScore()
    {
        float score = instance.score;
        float highScore = HighScore.GetHighScoreForCurrentDifficulty();
        // With no high score yet there is nothing to progress towards.
        if (highScore == 0f)
        {
            return 0f;
        }
        return score / highScore;
    }
}
