/*
 * Runs scene transitions on a single coroutine host and manages additive background scenes.
 * LoadScene and LoadSceneAfterDelay cancel whatever coroutines the instance is running and start
 * LoadScene_Coroutine. That coroutine disables input maps and pausing, optionally stops music and
 * fades to black, then waits for the delay and for enemy despawning before it switches scene. The
 * background helpers add the camera and background-manager scenes at most once each and track
 * which background stage is showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SceneLoader : MonoBehaviour
 {
    public static SceneLoader instance;

    public const string sceneName_Title = "Title";
    public const string sceneName_Splash = "Splash";
    public const string sceneName_Gameplay = "Gameplay";
    public const string sceneName_BGCamera = "BG_Camera";
    public const string sceneName_BGSceneManager = "BG_SceneManager";

    public static readonly string[] backgroundSceneNames = new string[]
    {
        "BG_Stage0", "BG_Stage1", "BG_Stage2"
    };

    /// <summary>
    /// -1 means no background is shown. LoadBackground skips the call when asked for the stage
    /// already showing.
    /// </summary>
    private static int currentBackground = -1;
    private const float fadeToBlackDuration = 0.5f;
    private const float fadeFromBlackDuration = 0.25f;
    private static bool isTransitioning;
    private static AsyncOperation sceneAO;
    private const float LOAD_READY_PERCENTAGE = .9f;

    private void Awake()
    {
        instance = this;
    }

    public static void LoadScene(string sceneName, bool stopMusic, bool hideAllBackgrounds, bool fadeToBlack)
    {
        // Stopping every coroutine on the instance cancels any earlier transition part-way, so
        // only the latest request runs to completion.
        instance.StopAllCoroutines();
        instance.StartCoroutine(LoadScene_Coroutine(sceneName, 0f, stopMusic, hideAllBackgrounds, fadeToBlack));
    }

    public static void LoadSceneAfterDelay(float delay, string sceneName, bool stopMusic, bool hideAllBackgrounds, bool fadeToBlack)
    {
        instance.StopAllCoroutines();
        instance.StartCoroutine(LoadScene_Coroutine(sceneName, delay, stopMusic, hideAllBackgrounds, fadeToBlack));
    }

    static IEnumerator LoadScene_Coroutine(string sceneName, float delay, bool stopMusic, bool hideAllBackgrounds, bool fadeToBlack)
    {
        isTransitioning = true;

        ControllerMapEnabling.SetMapEnabled_UI(false);
        ControllerMapEnabling.SetMapEnabled_Gameplay(false);
        GamePause.instance.CancelPauseForSceneLoad();
        GamePause.allowPause = false;

        if (Jukebox.instance != null)
        {
            if (stopMusic)
            {
                float delayStopMusic;

                if (delay > 0f)
                {
                    // The music fades over most of the delay: a 2-second delay gives 1.8 seconds,
                    // and with no delay it stops at once.
                    delayStopMusic = delay * LOAD_READY_PERCENTAGE;
                }
                else
                {
                    delayStopMusic = 0f;
                }

                Jukebox.instance.StopMusic(delayStopMusic, false);
            }
        }

        if (fadeToBlack)
        {
            LevelLoadCanvas.FadeToBlack();

            yield return new WaitForSeconds(fadeToBlackDuration);
        }

        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }

        // Waits one frame at a time so the scene does not change while enemies are still being
        // despawned.
        while (EnemySpawner.DespawningEnemies())
        {
            yield return null;
        }

        if (hideAllBackgrounds)
        {
            BackgroundSceneManager.instance.HideAllScenes();
            // Reset so the next LoadBackground call shows its stage even if the index matches the
            // one shown before.
            currentBackground = -1;
        }

        // A faded transition loads synchronously behind the black screen. Otherwise the scene
        // streams in asynchronously and activates once it reaches the 0.9 ready point.
        if (fadeToBlack)
        {
            SceneManager.LoadScene(sceneName);
        }
        else
        {
            sceneAO = SceneManager.LoadSceneAsync(sceneName);
            sceneAO.allowSceneActivation = false;

            while (!sceneAO.isDone)
            {
                if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
                {
                    sceneAO.allowSceneActivation = true;
                }

                yield return null;
            }
        }
       
        if(fadeToBlack)
        {
            LevelLoadCanvas.FadeFromBlack();

            yield return new WaitForSeconds(fadeFromBlackDuration);
        }

        // Cleared only when the coroutine runs to the end, so IsTransitioning stays true for the
        // whole load, including the fade back in.
        isTransitioning = false;
    }

    /* 
     * BACKGROUND MANAGEMENT
     *
     */

    public static void LoadCameraScene()
    {
        // The scene is loaded additively so the current scene stays, and this check stops a second
        // copy from being added.
        if(SceneIsAlreadyLoaded(sceneName_BGCamera))
        {
            return;
        }

        SceneManager.LoadScene(sceneName_BGCamera, LoadSceneMode.Additive);
    }

    public static void LoadBackgroundSceneManager()
    {
        if (SceneIsAlreadyLoaded(sceneName_BGSceneManager))
        {
            return;
        }

        SceneManager.LoadScene(sceneName_BGSceneManager, LoadSceneMode.Additive);
    }

    public static void LoadBackground(int sceneIndex)
    {
        if(sceneIndex == currentBackground)
        {
            return;
        }

        BackgroundSceneManager.instance.ShowScene(sceneIndex);
        currentBackground = sceneIndex;
    }

    /// <summary>
    /// The index is looked up in backgroundSceneNames, so any index outside 0 to 2 throws. A scene
    /// that is not loaded is skipped.
    /// </summary>
    public static void UnloadBackground(int sceneIndex)
    {
        string sceneName = GetBackgroundSceneNameFromIndex(sceneIndex);

        if (!SceneIsAlreadyLoaded(sceneName))
        {
            return;
        }

        SceneManager.UnloadSceneAsync(sceneName);
    }

    private static string GetBackgroundSceneNameFromIndex(int i)
    {
        return backgroundSceneNames[i];
    }

    private static bool SceneIsAlreadyLoaded(string sceneName)
    {
        if (SceneManager.GetSceneByName(sceneName).isLoaded)
        {
            return true;
        }

        return false;
    }

    public static bool IsTransitioning()
    {
        return isTransitioning;
    }
}
