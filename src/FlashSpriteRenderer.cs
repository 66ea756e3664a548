using UnityEngine;

/// <summary>
/// Blinks a set of sprite renderers while enabled (invulnerability, a pickup about to expire).
/// Disabling only stops the blinking; StopFlashing or SetComponentsActive(true) shows them again.
/// </summary>
public class FlashSpriteRenderer : MonoBehaviour
{
    [SerializeField] private SpriteRenderer[] spriteRenderers;
    /// <summary>
    /// Seconds shown, then the same hidden.
    /// </summary>
    [SerializeField] private float flashInterval = 0.05f;
    private float flashStartTime;

    public void StartFlashing()
    {
        enabled = true;
    }

    public void StopFlashing()
    {
        enabled = false;
        SetComponentsActive(true);
    }

    public void SetComponentsActive(bool active)
    {
        for (int i = 0; i < spriteRenderers.Length; i++)
        {
            spriteRenderers[i].enabled = active;
        }
    }

    private void OnEnable()
    {
        flashStartTime = Time.time;
    }

    private void Update()
    {
        SetComponentsActive((int)((Time.time - flashStartTime) / flashInterval) % 2 == 0);
    }
}
