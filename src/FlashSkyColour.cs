using UnityEngine;

/// <summary>
/// Flashes the sky sprite to a colour and fades it back over a duration (used by the nuke).
/// </summary>
public class FlashSkyColour : MonoBehaviour
{
    private static FlashSkyColour instance;

    [SerializeField] private SpriteRenderer sky;
    [SerializeField] private Color flashColour = Color.white;
    [SerializeField] private float fadeDuration = 1f;

    private Color originalColour;
    private float flashStartTime;
    private bool flashing;

    private void Awake()
    {
        instance = this;
        originalColour = sky.color;
    }

    /// <summary>
    /// Does nothing when no sky is loaded.
    /// </summary>
    public static void Flash()
    {
        if (instance == null) return;

        instance.flashStartTime = Time.time;
        instance.flashing = true;
        instance.sky.color = instance.flashColour;
    }

    private void Update()
    {
        if (!flashing) return;

        float progress = Mathf.Clamp((Time.time - flashStartTime) / fadeDuration, 0f, 1f);
        sky.color = Color.Lerp(flashColour, originalColour, progress);
        if (progress >= 1f) flashing = false;
    }
}
