/*
 * Drives a startup loading screen. After a configurable pause it starts loading the Intro scene in
 * the background and copies load progress onto a fill bar each frame. Once loading reaches the
 * ready threshold it fills the bar, plays a Finish animation and, after a second pause, lets the
 * scene switch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{
    [SerializeField] private Image loadingBar;
    [SerializeField] private Animator cAnimator;
    private AsyncOperation sceneAO;
    /// <summary>
    /// Unity stops reporting progress at 0.9 while activation is held back, so at this value the
    /// scene is loaded but not yet shown.
    /// </summary>
    private const float LOAD_READY_PERCENTAGE = .9f;
    [SerializeField] private float delayBeforeStartLoading = 2f;
    [SerializeField] private float delayAfterFinishLoading = 1f;

    [SerializeField] bool debugLogs;

    private void Awake()
    {
        FullScreen.ApplyCurrentMode();
    }

    private void Start()
    {
        // The bar is reset before the initial delay, so it shows empty while nothing is loading
        // yet.
        loadingBar.fillAmount = 0f;
        StartCoroutine(LoadingSceneRealProgress("Intro"));
    }

    private IEnumerator LoadingSceneRealProgress(string sceneName)
    {
        yield return new WaitForSeconds(delayBeforeStartLoading);

        sceneAO = SceneManager.LoadSceneAsync(sceneName);
        // Held false so progress halts at the ready threshold and the switch waits for the finish
        // animation and delay.
        sceneAO.allowSceneActivation = false;

        while (!sceneAO.isDone)
        {
            // Raw progress is used, so the bar tops out near 0.9 until Loaded sets it to exactly
            // 1.
            loadingBar.fillAmount = sceneAO.progress;

            if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
            {
                Loaded();

                yield return new WaitForSeconds(delayAfterFinishLoading);

                sceneAO.allowSceneActivation = true;
            }

            if (debugLogs)
            {
                Debug.Log(sceneAO.progress);
            }

            yield return null;
        }
    }

    private void Loaded()
    {
        loadingBar.fillAmount = 1f;
        cAnimator.Play("Finish");
    }
}
