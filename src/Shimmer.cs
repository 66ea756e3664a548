using UnityEngine;

/// <summary>
/// The glow sprite around a character or pickup. It flashes a colour briefly on damage and cycles
/// the hues while rainbow is on; afterwards its own colour comes back.
/// </summary>
public class Shimmer : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    [SerializeField] private Color damageFlashColour = Color.white;
    [SerializeField] private float damageFlashDuration = 0.1f;
    [SerializeField] private float rainbowCycleDuration = 1f;

    private bool rainbow;
    private float damageFlashEndTime;
    /// <summary>
    /// While an effect shows, this holds the colour to return to.
    /// </summary>
    private Color restColour;
    private bool effectShowing;

    public void FlashOnDamage()
    {
        BeginEffect();
        damageFlashEndTime = Time.time + damageFlashDuration;
    }

    public void SetRainbow(bool active)
    {
        if (active)
        {
            BeginEffect();
        }
        rainbow = active;
    }

    private void BeginEffect()
    {
        if (!effectShowing)
        {
            restColour = spriteRenderer.color;
            effectShowing = true;
        }
    }

    /// <summary>
    /// Rainbow takes priority over the damage flash. Once neither is on, the rest colour is put
    /// back on the next Update (even if the object was switched off in between).
    /// </summary>
    private void Update()
    {
        if (!effectShowing)
        {
            return;
        }
        if (rainbow)
        {
            spriteRenderer.color = RainbowBase.GetRainbowColour(rainbowCycleDuration);
        }
        else if (Time.time < damageFlashEndTime)
        {
            spriteRenderer.color = damageFlashColour;
        }
        else
        {
            spriteRenderer.color = restColour;
            effectShowing = false;
        }
    }
}
