using UnityEngine;

/// <summary>
/// Time scale for background motion; RotateConstantly multiplies its spin by it.
/// </summary>
public class BackgroundController : MonoBehaviour
{
    public static BackgroundController instance;

    public float backgroundTimeScale = 1f;

    private void Awake()
    {
        instance = this;
    }
}
