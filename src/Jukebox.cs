using System.Collections;
using UnityEngine;

/// <summary>
/// Persistent music player: one looping track at a time, with fades, and one-shot jingles over it.
/// Music volume follows the master and music settings.
/// </summary>
public class Jukebox : MonoBehaviour
{
    public static Jukebox instance;

    [SerializeField] private AudioSource musicSource;
    [SerializeField] private AudioSource jingleSource;
    [SerializeField] private float stopFadeDuration = 1f;

    // Multiplies the music volume during fades: 0 silent, 1 full.
    private float fade = 1f;

    private void Awake()
    {
        // A second Jukebox, e.g. from reloading the first scene, removes itself so music carries on.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        musicSource.volume = AppSettings.volumeMaster * AppSettings.volumeMusic * fade;
        jingleSource.volume = AppSettings.volumeMaster * AppSettings.volumeMusic;
    }

    public bool MusicTrackIsAlreadyPlaying(AudioClip clip)
    {
        return musicSource.isPlaying && musicSource.clip == clip;
    }

    /// <summary>
    /// Replaces the current track. A fadeInDuration of 0 starts at full volume.
    /// </summary>
    public void PlayMusicTrack(AudioClip clip, float fadeInDuration)
    {
        StopAllCoroutines();
        Debug.Log("Jukebox: playing music " + clip.name);

        musicSource.clip = clip;
        musicSource.loop = true;
        musicSource.Play();

        if (fadeInDuration > 0f)
        {
            StartCoroutine(Fade_Coroutine(0f, 1f, fadeInDuration));
        }
        else
        {
            fade = 1f;
        }
    }

    /// <summary>
    /// Stops the music after the delay, fading it out first if asked.
    /// </summary>
    public void StopMusic(float delay, bool fadeOut)
    {
        StopAllCoroutines();
        StartCoroutine(StopMusic_Coroutine(delay, fadeOut));
    }

    private IEnumerator StopMusic_Coroutine(float delay, bool fadeOut)
    {
        if (delay > 0f)
        {
            yield return new WaitForSecondsRealtime(delay);
        }
        if (fadeOut)
        {
            yield return Fade_Coroutine(fade, 0f, stopFadeDuration);
        }

        Debug.Log("Jukebox: music stopped");
        musicSource.Stop();
        musicSource.clip = null;
    }

    public void PlayJingle(AudioClip clip)
    {
        if (clip == null)
        {
            return;
        }

        Debug.Log("Jukebox: playing jingle " + clip.name);
        jingleSource.PlayOneShot(clip);
    }

    private IEnumerator Fade_Coroutine(float from, float to, float duration)
    {
        float elapsed = 0f;
        while (elapsed < duration)
        {
            fade = Mathf.Lerp(from, to, elapsed / duration);
            elapsed += Time.unscaledDeltaTime;
            yield return null;
        }
        fade = to;
    }
}
