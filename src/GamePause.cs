using System.Collections;
using UnityEngine;

/// <summary>
/// Menu pause and the brief impact freeze ("hit pause"). The menu pause stops time, shows the HUD's
/// pause overlay and page and switches gameplay input off until ResumeGame.
/// </summary>
public class GamePause : MonoBehaviour
{
    public static GamePause instance;

    /// <summary>
    /// Off during scene loads and after game over; LevelProgression turns it on when a stage starts.
    /// </summary>
    public static bool allowPause;
    private static bool paused;

    private const string pauseAction = "Pause";

    private float hitPauseEndTime;
    private Coroutine hitPauseCoroutine;

    private void Awake()
    {
        instance = this;
        paused = false;
    }

    private void Update()
    {
        if (paused || !allowPause) return;

        if (App.reinput.GetButtonDown(pauseAction))
        {
            PauseGame();
        }
    }

    public static bool IsPaused()
    {
        return paused;
    }

    private void PauseGame()
    {
        paused = true;
        Time.timeScale = 0f;
        ControllerMapEnabling.SetMapEnabled_Gameplay(false);

        HUD.instance.SetPauseHeader(I2.Loc.LocalizationManager.GetTranslation(App.difficultyConfig.stageNameLocalisationKey));
        HUD.instance.SetPauseOverlayVisible(true);
        MenuPageManager.instance.ChangePageToPage(HUD.instance.pauseMenuPage);
    }

    /// <summary>
    /// The pause page hides itself (ButtonOutputUnpause) before this runs.
    /// </summary>
    public void ResumeGame()
    {
        if (!paused) return;

        paused = false;
        Time.timeScale = 1f;
        HUD.instance.SetPauseOverlayVisible(false);
        ControllerMapEnabling.SetMapEnabled_Gameplay(true);
    }

    /// <summary>
    /// Leaving the scene from the pause page: time runs again, and nothing else is restored
    /// because the scene is going away.
    /// </summary>
    public void CancelPauseForSceneLoad()
    {
        StopAllCoroutines();
        hitPauseCoroutine = null;
        paused = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Freezes time for a moment of real time. Overlapping requests extend the freeze to the latest
    /// end; a menu pause that starts meanwhile keeps time stopped.
    /// </summary>
    public void HitPause(float duration)
    {
        hitPauseEndTime = Mathf.Max(hitPauseEndTime, Time.unscaledTime + duration);
        if (hitPauseCoroutine == null)
        {
            hitPauseCoroutine = StartCoroutine(HitPauseCoroutine());
        }
    }

    private IEnumerator HitPauseCoroutine()
    {
        Time.timeScale = 0f;
        while (Time.unscaledTime < hitPauseEndTime)
        {
            yield return null;
        }
        hitPauseCoroutine = null;
        if (!paused) Time.timeScale = 1f;
    }
}
