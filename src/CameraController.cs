using UnityEngine;

/// <summary>
/// Sits on the game camera and publishes it, with the camera's sound player, through statics so
/// any scene can reach them.
/// </summary>
public class CameraController : MonoBehaviour
{
    public static Camera mainCamera;
    public static EggSoundPlayer soundPlayer;

    [SerializeField] private EggSoundPlayer cSoundPlayer;

    private void Awake()
    {
        mainCamera = GetComponent<Camera>();
        soundPlayer = cSoundPlayer;
    }
}
