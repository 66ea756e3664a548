using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent black overlay for scene changes. The static calls do nothing if no canvas exists.
/// </summary>
public class LevelLoadCanvas : MonoBehaviour
{
    private static LevelLoadCanvas instance;

    [SerializeField] private Image blackout;
    [SerializeField] private float fadeToBlackDuration = 0.5f;
    [SerializeField] private float fadeFromBlackDuration = 0.25f;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
        SetAlpha(0f);
    }

    public static void FadeToBlack()
    {
        if (instance == null) { return; }

        instance.StopAllCoroutines();
        instance.StartCoroutine(instance.Fade_Coroutine(1f, instance.fadeToBlackDuration));
    }

    public static void FadeFromBlack()
    {
        if (instance == null) { return; }

        instance.StopAllCoroutines();
        instance.StartCoroutine(instance.Fade_Coroutine(0f, instance.fadeFromBlackDuration));
    }

    /// <summary>
    /// Runs on unscaled time, so it works during a pause.
    /// </summary>
    private IEnumerator Fade_Coroutine(float targetAlpha, float duration)
    {
        float startAlpha = blackout.color.a;
        float elapsed = 0f;
        blackout.gameObject.SetActive(true);

        while (elapsed < duration)
        {
            SetAlpha(Mathf.Lerp(startAlpha, targetAlpha, elapsed / duration));
            elapsed += Time.unscaledDeltaTime;
            yield return null;
        }

        SetAlpha(targetAlpha);
    }

    /// <summary>
    /// A fully clear overlay is switched off so it doesn't block clicks.
    /// </summary>
    private void SetAlpha(float alpha)
    {
        Color colour = blackout.color;
        colour.a = alpha;
        blackout.color = colour;
        blackout.gameObject.SetActive(alpha > 0f);
    }
}
