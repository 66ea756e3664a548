using UnityEngine;

/// <summary>
/// Cycles a colour through the hues while enabled. The colour it had when enabled comes back
/// when it is disabled.
/// </summary>
public abstract class RainbowBase : MonoBehaviour
{
    /// <summary>
    /// Seconds for one trip round the hues.
    /// </summary>
    [SerializeField] private float cycleDuration = 1f;
    private Color colourBeforeRainbow;

    protected abstract Color colour { get; set; }

    /// <summary>
    /// The fully saturated hue for this moment of a cycle of the given length.
    /// </summary>
    public static Color GetRainbowColour(float cycleDuration)
    {
        return Color.HSVToRGB(Mathf.Repeat(Time.time / cycleDuration, 1f), 1f, 1f);
    }

    private void OnEnable()
    {
        colourBeforeRainbow = colour;
    }

    private void OnDisable()
    {
        colour = colourBeforeRainbow;
    }

    private void Update()
    {
        colour = GetRainbowColour(cycleDuration);
    }
}
