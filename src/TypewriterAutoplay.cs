/*
 * Reveals the sibling Text one character per step in Update, with a typewriter sound, while
 * keeping the rest of the string in the Text inside a colour tag. The source string is resolved
 * once and kept. It is either the Text's own contents or the translation of the sibling Localize
 * term. StartTyping, called on enable when autoplay is set, resets and begins. SkipAndFill shows
 * everything at once, and disabling stops the sound.
 */
using EggTools;
using UnityEngine;
using UnityEngine.UI;

public class TypewriterAutoplay : MonoBehaviour
{
    [SerializeField] private float speed = 0.1f;

    [SerializeField] private bool autoplayOnEnable = false;

    [SerializeField] private bool useLocalisedText = true;

    string textString;

    [HideInInspector]
    public bool typing;

    int typingIndex;
    int typingMaxChars;

    float timeToDisplayNextChar;

    #region Components

    Text cText;

    #endregion

    void Awake()
    {
        cText = GetComponent<Text>();

        ValidateString();
    }

    void OnEnable()
    {
        if (autoplayOnEnable)
        {
            StartTyping();
        }
    }

    void OnDisable()
    {
        FinishedTyping();
    }

    void ValidateString()
    {
        textString = GetValidatedString();
    }

    string GetValidatedString()
    {
        // Once a string is stored it is reused, so later changes to the Text or the language are
        // not picked up.
        if (!string.IsNullOrEmpty(textString))
        {
            return textString;
        }
        if (!useLocalisedText)
        {
            return cText.text;
        }

        I2.Loc.Localize localize = GetComponent<I2.Loc.Localize>();

        // A term of "-" means no term is set, so the Text's own contents are used.
        if (localize.Term == "-")
        {
            return cText.text;
        }

        return I2.Loc.LocalizationManager.GetTranslation(localize.Term);
    }

    public void StartTyping()
    {
        // A call made while typing is ignored, so a run is never restarted midway.
        if (typing)
        {
            return;
        }

        ValidateString();

        typingIndex = 0;
        typingMaxChars = textString.Length;

        cText.text = "";
        // The next-character time is set to now, so the first step shows on the next Update.
        timeToDisplayNextChar = Time.time;

        typing = true;

        SetAudioPlaying(true);
    }

    void FinishedTyping()
    {
        SetAudioPlaying(false);

        typing = false;
    }

    void Update()
    {
        if (!typing)
        {
            return;
        }
        // The index runs from 0 to the length inclusive. For example, "Hi" shows at index 0
        // (nothing revealed), 1 and 2 (all revealed), and index 3 ends it.
        if (typingIndex > typingMaxChars)
        {
            FinishedTyping();
            return;
        }
        if (Time.time < timeToDisplayNextChar)
        {
            return;
        }

        DisplayCharacter();
    }

    void DisplayCharacter()
    {
        // Characters before the index are plain. The rest stays in the text inside the colour tag,
        // and then the index advances.
        cText.text = textString.Substring(0, typingIndex) + "<color=#0000>" + textString.Substring(typingIndex) + "</color>";
        timeToDisplayNextChar = Time.time + speed;
        typingIndex++;
    }

    public void SkipAndFill()
    {
        // Clearing the flag stops Update from overwriting the full text written next.
        typing = false;

        cText.text = textString;

        SetAudioPlaying(false);
    }

    void SetAudioPlaying(bool playing)
    {
        // Without the camera audio singleton, typing is silent.
        if(CameraAudioPlayers.instance == null)
        {
            return;
        }
        else if (playing)
        {
            CameraAudioPlayers.instance.typewriterSound.gameObject.SetActive(true);
            CameraAudioPlayers.instance.typewriterSound.audioSource.Play();
        }
        else
        {
            CameraAudioPlayers.instance.typewriterSound.audioSource.Stop();
            CameraAudioPlayers.instance.typewriterSound.gameObject.SetActive(false);
        }

    }
}
