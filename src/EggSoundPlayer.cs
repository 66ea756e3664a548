using UnityEngine;

/// <summary>
/// Plays sound effects through one AudioSource, kept at the master volume times the sound volume
/// (also for plays that go straight through audioSource). A null clip is ignored, so optional
/// sounds can be left empty.
/// </summary>
public class EggSoundPlayer : MonoBehaviour
{
    public AudioSource audioSource;

    private void OnEnable()
    {
        ApplyVolume();
    }

    private void Update()
    {
        ApplyVolume();
    }

    private void ApplyVolume()
    {
        audioSource.volume = AppSettings.volumeMaster * AppSettings.volumeSound;
    }

    /// <summary>
    /// The pitch is picked at random within basePitch ± pitchVariation, e.g. 1 and 0.1 give 0.9
    /// to 1.1.
    /// </summary>
    public void PlayClipOneShot(AudioClip clip, float basePitch = 1f, float pitchVariation = 0f)
    {
        if (clip == null)
        {
            return;
        }
        ApplyVolume();
        audioSource.pitch = basePitch + Random.Range(-pitchVariation, pitchVariation);
        audioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// Plays the clip as the source's own clip at normal pitch, replacing whatever it was playing.
    /// </summary>
    public void PlayClip(AudioClip clip)
    {
        if (clip == null)
        {
            return;
        }
        ApplyVolume();
        audioSource.clip = clip;
        audioSource.pitch = 1f;
        audioSource.Play();
    }
}
