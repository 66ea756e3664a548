using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blinks the Graphic or Renderer on the same object while enabled, starting visible. Enabling
/// it starts the flashing and disabling it leaves the target showing. With a duration set, the
/// flashing stops by itself and the object can hide itself too.
/// </summary>
public class FlashComponent : MonoBehaviour
{
    /// <summary>
    /// Seconds shown, then the same hidden.
    /// </summary>
    [SerializeField] private float flashInterval = 0.1f;
    /// <summary>
    /// 0 flashes until stopped.
    /// </summary>
    [SerializeField] private float duration = 0f;
    [SerializeField] private bool deactivateWhenDone = false;

    private Graphic graphic;
    private Renderer targetRenderer;
    private float flashStartTime;

    private void Awake()
    {
        graphic = GetComponent<Graphic>();
        targetRenderer = GetComponent<Renderer>();
    }

    /// <summary>
    /// Calling it again while flashing restarts the cycle and the duration.
    /// </summary>
    public void StartFlashing()
    {
        flashStartTime = Time.time;
        enabled = true;
    }

    public void StopFlashing()
    {
        enabled = false;
    }

    private void OnEnable()
    {
        flashStartTime = Time.time;
    }

    private void OnDisable()
    {
        SetVisible(true);
    }

    private void Update()
    {
        float elapsed = Time.time - flashStartTime;
        if (duration > 0f && elapsed >= duration)
        {
            enabled = false;
            if (deactivateWhenDone)
            {
                gameObject.SetActive(false);
            }
            return;
        }
        SetVisible((int)(elapsed / flashInterval) % 2 == 0);
    }

    private void SetVisible(bool visible)
    {
        if (graphic != null)
        {
            graphic.enabled = visible;
        }
        if (targetRenderer != null)
        {
            targetRenderer.enabled = visible;
        }
    }
}
