using UnityEngine;

/// <summary>
/// Extra sound players on the camera for sounds that need their own source (nuke, typewriter).
/// </summary>
public class CameraAudioPlayers : MonoBehaviour
{
    public static CameraAudioPlayers instance;

    public EggSoundPlayer nukeSound;
    public EggSoundPlayer typewriterSound;

    private void Awake()
    {
        instance = this;
    }
}
