/*
 * Shares one instance, set in Awake, for reading the three volume levels by type and writing them,
 * each write clamped to 0-1 before it goes into AppSettings.
 */
using UnityEngine;

/// <summary>
/// Reads and sets the volume levels, which live in AppSettings so SaveManager keeps them.
/// </summary>
public class VolumeLevels : MonoBehaviour
{
    public static VolumeLevels instance;

    public enum VolumeType
    {
        Master,
        Music,
        Sounds
    }

    private void Awake()
    {
        instance = this;
    }

    public float GetVolumeLevel(VolumeType type)
    {
        switch (type)
        {
            case VolumeType.Music:
                return AppSettings.volumeMusic;

            case VolumeType.Sounds:
                return AppSettings.volumeSound;

            // Master, and any value outside the enum, reads the master level.
            default:
                return AppSettings.volumeMaster;
        }
    }

    public void SetMasterVolume(float value)
    {
        // For example, 1.3 is stored as 1 and -0.2 as 0.
        AppSettings.volumeMaster = Mathf.Clamp01(value);
    }

    public void SetMusicVolume(float value)
    {
        AppSettings.volumeMusic = Mathf.Clamp01(value);
    }

    public void SetSoundVolume(float value)
    {
        AppSettings.volumeSound = Mathf.Clamp01(value);
    }
}
