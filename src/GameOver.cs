using System.Collections;
using UnityEngine;

/// <summary>
/// Ends the run when the player dies: stops the waves and enemies, records the high score, posts
/// the score and saves, then hands over to the HUD's game-over screen.
/// </summary>
public class GameOver : MonoBehaviour
{
    public static GameOver instance;

    [SerializeField] private float delayBeforeGameOverScreen = 1.5f;

    private bool gameOver;

    private void Awake()
    {
        instance = this;
    }

    public void TriggerGameOver()
    {
        if (gameOver) return;
        gameOver = true;

        GamePause.allowPause = false;
        LevelProgression.instance.StopProgression();
        EnemySpawner.instance.DespawnAllEnemies();
        ControlHintManager.instance.HideCurrentHint();

        int score = ScoreManager.GetScore();
        bool newHighScore = HighScore.TrySetNewHighScore(score);

        if (App.PlatformUsesGameJolt())
        {
            GameJoltScript.PostScoreToLeaderboard(score, LevelProgression.GetLevelFriendly());
        }

        SaveManager.SaveAllData(true);

        StartCoroutine(ShowGameOverScreenCoroutine(newHighScore));
    }

    private IEnumerator ShowGameOverScreenCoroutine(bool newHighScore)
    {
        yield return new WaitForSeconds(delayBeforeGameOverScreen);
        HUD.instance.GameOver(newHighScore);
    }
}
