/*
 * Animates a UI Text from a starting integer up to a target by adding a fixed step on each physics
 * tick, while a looping sound's pitch climbs across the run. CountUpAtFixedRate and
 * CountUpForFixedDuration both set ratePerTick and then go through StartCounting, which enables
 * the component so that FixedUpdate drives CountUp. Once the shown amount reaches or passes the
 * target, Finalise snaps it to the target and turns off the component, the optional skip component
 * and the audio. Callers can also call Finalise directly to end early, and can poll
 * FinishedCounting.
 */
using EggTools;
using UnityEngine;
using UnityEngine.UI;

public class CountTextUpToValue : MonoBehaviour
{
    int targetValue;
    int currentDisplayedAmount;

    bool preventCounting = true;
    bool finishedCounting;

    int ratePerTick = 1;

    [SerializeField] private Text cText = null;

    [SerializeField] private bool separateLargeNumbersWithCommas = true;

    [SerializeField] private bool allowSkip = false;
    [SerializeField] private SkipDelays skipDelays = null;

    #region Audio

    [SerializeField] private EggSoundPlayer soundPlayer = null;

    float audioPitchMin = 0.8f;
    float audioPitchMax = 1.2f;
    float audioPitchIncreaseRate;

    #endregion

    void Awake()
    {
        UpdateText();
        // The component stays disabled until a count starts, so FixedUpdate does not run before
        // then.
        enabled = false;
        SetSkipEnabled(false);
    }

    public void CountUpAtFixedRate(int value, int startingValue, int _ratePerTick)
    {
        if (_ratePerTick < 1)
        {
            _ratePerTick = 1;
        }

        ratePerTick = _ratePerTick;

        StartCounting(value, startingValue);
    }

    public void CountUpForFixedDuration(int value, int startingValue, float duration, float _audioPitchMin, float _audioPitchMax)
    {
        // The step is the total range divided by the duration, times the physics step. For
        // example, 0 to 1000 over 2 s with fixedDeltaTime 0.02 gives 1000 / 2 * 0.02 = 10 per
        // tick. Rounding means the real run time only approximates the duration.
        int rate = Mathf.RoundToInt((value - startingValue) / duration * Time.fixedDeltaTime);

        // Small ranges or long durations would round to 0 and never finish, so the step is raised
        // to at least 1.
        if (rate < 1)
        {
            rate = 1;
        }

        ratePerTick = rate;

        audioPitchMin = _audioPitchMin;
        audioPitchMax = _audioPitchMax;

        float pitchRange = audioPitchMax - audioPitchMin;
        // The pitch spreads over the same duration. For example, min 0.8, max 1.2, 2 s and a 0.02
        // s step give 0.4 / 2 * 0.02 = 0.004 per tick. CountUpAtFixedRate leaves these fields as
        // they were, so without an earlier duration call the rate stays 0 and the pitch holds at
        // the minimum.
        audioPitchIncreaseRate = pitchRange / duration * Time.fixedDeltaTime;

        StartCounting(value, startingValue);
    }

    void StartCounting(int value, int startingValue)
    {
        targetValue = value;
        currentDisplayedAmount = startingValue;

        UpdateText();

        preventCounting = false;
        finishedCounting = false;
        enabled = true;

        SetSkipEnabled(true);

        InitialiseAudioPitch();
        SetAudioPlaying(true);
    }

    public void Finalise()
    {
        currentDisplayedAmount = targetValue;

        UpdateText();

        preventCounting = true;
        finishedCounting = true;
        enabled = false;

        SetSkipEnabled(false);
        SetAudioPlaying(false);
    }

    void FixedUpdate()
    {
        CountUp();
    }

    void CountUp()
    {
        if (preventCounting)
        {
            return;
        }
        // This check comes before the add, so the last step can show past the target for one tick.
        // For example, 0 to 25 at 10 per tick shows 10, 20, 30, and Finalise shows 25 on the next
        // tick.
        if (currentDisplayedAmount >= targetValue)
        {
            Finalise();
            return;
        }

        currentDisplayedAmount += ratePerTick;

        UpdateText();
        UpdateAudioPitch();
    }

    void UpdateText()
    {
        string value;

        if (separateLargeNumbersWithCommas)
            value = EggHelper.DisplayLargeNumberWithCommas(currentDisplayedAmount);
        else
            value = currentDisplayedAmount.ToString();

        cText.text = value;
    }

    void InitialiseAudioPitch()
    {
        soundPlayer.audioSource.pitch = audioPitchMin;
    }

    void UpdateAudioPitch()
    {
        float pitch = soundPlayer.audioSource.pitch + audioPitchIncreaseRate;
        // The clamp keeps the pitch within range when rounding makes the count take more ticks
        // than planned.
        pitch = Mathf.Clamp(pitch, audioPitchMin, audioPitchMax);
        soundPlayer.audioSource.pitch = pitch;
    }

    void SetSkipEnabled(bool isEnabled)
    {
        // The skip component is optional.
        if (skipDelays == null)
        {
            return;
        }

        skipDelays.enabled = isEnabled;
    }

    void SetAudioPlaying(bool playing)
    {
        if (playing)
        {
            // The player's object is activated before Play, because an AudioSource on an inactive
            // object does not play.
            soundPlayer.gameObject.SetActive(true);
            soundPlayer.audioSource.Play();
        }
        else
        {
            soundPlayer.audioSource.Stop();
            soundPlayer.gameObject.SetActive(false);
        }
    }

    public bool FinishedCounting()
    {
        return finishedCounting;
    }
}
