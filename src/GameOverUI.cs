/*
 * Runs the game-over screen as a timed sequence. Show writes the reached wave into a localised
 * template, tints the score background for a new record, activates the panel and starts
 * GameOverCoroutine. The coroutine counts the final score up with pitched audio and plays either
 * the new-record or the personal-best presentation. It then moves the top strip up and reveals the
 * leaderboard, then the money display, and finally switches the menu page. SkipAll works only
 * between the start of counting and the menu switch, stopping the coroutine and jumping to the end
 * state. Hide deactivates the revealed children so the next Show starts from scratch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverUI : MonoBehaviour
{
    public static GameOverUI instance;

    [SerializeField] private MenuPage menuPage;
    [SerializeField] private MoneyDisplay moneyDisplay;
    [SerializeField] private GameObject personalHighScore;
    [SerializeField] private GameObject newHighScoreIcon;
    [SerializeField] private SkipDelays skipDelays;

    /// <summary>
    /// True only from the start of score counting until just before the menu page appears; SkipAll
    /// ignores calls outside that window.
    /// </summary>
    private bool allowSkip = false;

    #region Sound variables
    [SerializeField] private float scoreAudioPitchMin = 0.5f;
    [SerializeField] private float scoreAudioPitchMax = 1.25f;
    /// <summary>
    /// Used as the pitch ceiling for the whole count-up on a new record, in place of the lerped
    /// value.
    /// </summary>
    [SerializeField] private float scoreAudioPitchMaxOnHighScore = 2;

    [Header("Audio")]
    [SerializeField] private AudioClip jingleOnNewHighScore;
    #endregion

    #region Timing variables
    [Header("Timing")]
    [SerializeField] private float scoreCountUpDuration = 3; //Duration from counting up from 0 to current score
    [SerializeField] private float delayAfterFinalScore = 2;
    [SerializeField] private float delayAfterPersonalHighScore = 0.5f;
    [SerializeField] private float delayBeforeNewHighScore = 1f;
    [SerializeField] private float delayAfterNewHighScore = 3;
    [SerializeField] private float delayBeforeLeaderboard = 1;
    [SerializeField] private float delayBeforeMoneyDisplay = 0.25f;
    [SerializeField] private float delayBeforeMoneyCount = 0.5f;
    [SerializeField] private float delayBeforeMenuPage = 1;
    #endregion

    #region Leaderboard Area
    [Header("Leaderboard Area")]
    [SerializeField] private GameObject leaderboardGroup;
    [SerializeField] private Text finalScoreText;
    private CountTextUpToValue finalScoreTextCounter;
    private FlashComponent finalScoreTextFlash;
    private RainbowText finalScoreTextRainbow;
    [SerializeField] private Text finalLevelText;
    [SerializeField] private Image scoreBackground;
    [SerializeField] private GameObject leaderboard;
    [SerializeField] private Animator topStrip;

    /// <summary>
    /// Template read once in Awake; Show replaces every "##" in it with the friendly level number.
    /// </summary>
    private string finalLevelString;
    private const string finalLevelString_LocKey = "GAME_UI_WaveWithNumber";
    private const string finalLevel_Token = "##";
    #endregion

    private bool newHighScore;


    private void Awake()
    {
        instance = this;

        finalLevelString = I2.Loc.LocalizationManager.GetTranslation(finalLevelString_LocKey);

        // These components must sit on the same GameObject as finalScoreText; they are looked up
        // once here.
        finalScoreTextCounter = finalScoreText.GetComponent<CountTextUpToValue>();
        finalScoreTextFlash = finalScoreText.GetComponent<FlashComponent>();
        finalScoreTextRainbow = finalScoreText.GetComponent<RainbowText>();

        // Skipping starts off so that skip input before the count-up begins does nothing.
        SetSkipAllowed(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);

        newHighScoreIcon.SetActive(false);
        personalHighScore.SetActive(false);
        moneyDisplay.gameObject.SetActive(false);
        leaderboard.SetActive(false);
        leaderboardGroup.SetActive(false);
    }

    public void Show(bool _newHighScore)
    {
        newHighScore = _newHighScore;

        string display = finalLevelString;
        // For level 7, every "##" in the template becomes "7".
        display = display.Replace(finalLevel_Token, LevelProgression.GetLevelFriendly().ToString());

        finalLevelText.text = display;

        // The non-record case leaves the background colour as it already is.
        if(newHighScore)
        {
            scoreBackground.color = ColourManager.monoBlue;
        }

        leaderboardGroup.SetActive(true);

        gameObject.SetActive(true);

        // The coroutine runs on this object, so Hide's SetActive(false) also stops it.
        StartCoroutine(GameOverCoroutine());
    }

    private IEnumerator GameOverCoroutine()
    {
        yield return new WaitForSeconds(0.2f);

        //Count score display up to actual score
        int finalScore = ScoreManager.GetScore();

        float scoreCounterAudioMax = GetScoreCounterAudioPitchMax();

        // A new record doubles the count-up time, e.g. 3 s becomes 6 s.
        float duration = newHighScore ? scoreCountUpDuration * 2 : scoreCountUpDuration;
        finalScoreTextCounter.CountUpForFixedDuration(finalScore, 0, duration, scoreAudioPitchMin, scoreCounterAudioMax);

        // Skipping is enabled only once counting has started, so SkipAll always has a counter in
        // progress or finished to finalise.
        SetSkipAllowed(true);
        
        // Polls once per frame until the counter reports it is done.
        while (!finalScoreTextCounter.FinishedCounting())
        {
            yield return null;
        }

        if (newHighScore)
        {
            yield return new WaitForSeconds(0.2f);
            ShowFinalScore_NewRecord();
            yield return new WaitForSeconds(delayAfterNewHighScore);
        }
        else
        {
            finalScoreTextFlash.enabled = true;
            yield return new WaitForSeconds(delayAfterFinalScore);
            topStrip.SetBool("shrinkFinalScore", true);
            yield return new WaitForSeconds(0.25f);
            personalHighScore.SetActive(true);
            yield return new WaitForSeconds(delayAfterPersonalHighScore);
        }


        MoveTopStripToTop();
        yield return new WaitForSeconds(0.25f);


        yield return new WaitForSeconds(delayBeforeLeaderboard);
        ShowLeaderboard();

        yield return new WaitForSeconds(delayBeforeMoneyDisplay);
        // The money display appears with counting held, and it is released only after
        // delayBeforeMoneyCount.
        moneyDisplay.preventCounting = true;
        ShowMoney();

        yield return new WaitForSeconds(delayBeforeMoneyCount);
        moneyDisplay.preventCounting = false;

        yield return new WaitForSeconds(delayBeforeMenuPage);
        // Skipping is turned off just before the final step, since nothing is left to skip past.
        SetSkipAllowed(false);
        ShowMenuPage();
    }

    private float GetScoreCounterAudioPitchMax()
    {
        //Figure out max pitch for score counter audio
        if (newHighScore)
        {
            return scoreAudioPitchMaxOnHighScore;
        }
        else
        {
            // Lerp clamps progress to 0..1, e.g. min 0.5, max 1.25 and progress 0.6 give 0.5 +
            // 0.75 × 0.6 = 0.95.
            float progress = ScoreManager.instance.GetScoreAsProgressToHighScore();
            return Mathf.Lerp(scoreAudioPitchMin, scoreAudioPitchMax, progress);
        }
    }

    private void SetSkipAllowed(bool allowed)
    {
        allowSkip = allowed;
        // Enables or disables the SkipDelays component together with the flag.
        skipDelays.enabled = allowed;
    }

    public void SkipAll()
    {
        if (!allowSkip)
        {
            return;
        }

        CameraController.soundPlayer.PlayClipOneShot(CommonSounds.instance.menuSubmit);

        //Stop all coroutines
        StopAllCoroutines();

        finalScoreTextCounter.Finalise();

        ShowLeaderboard();
        ShowMoney();
        // Released at once, because the coroutine may have been stopped while counting was still
        // held.
        moneyDisplay.preventCounting = false;
        ShowMenuPage();
        MoveTopStripToTop();

        // Applies the final-score presentation that the coroutine would have ended on.
        if (newHighScore)
        {
            ShowFinalScore_NewRecord();
        }
        else
        {
            ShowFinalScore_OnSkip_NoNewRecord();
        }
    }

    private void MoveTopStripToTop()
    {
        topStrip.SetTrigger("goToTop");
    }

    private void ShowFinalScore_NewRecord()
    {
        newHighScoreIcon.SetActive(true);
        finalScoreTextRainbow.enabled = true;

        Jukebox.instance.PlayJingle(jingleOnNewHighScore);
    }

    private void ShowFinalScore_OnSkip_NoNewRecord()
    {
        finalScoreTextFlash.enabled = true;
        topStrip.SetBool("shrinkFinalScore", true);
        personalHighScore.SetActive(true);
    }

    private void ShowLeaderboard()
    {
        leaderboard.SetActive(true);
        // The same call that menu pages use, for LeaderboardDisplay.currentMode.
        LeaderboardDisplay.DisplayScores(LeaderboardDisplay.currentMode);
    }

    private void ShowMoney()
    {
        moneyDisplay.gameObject.SetActive(true);
    }

    private void ShowMenuPage()
    {
        MenuPageManager.instance.ChangePageToPage(menuPage);
    }
}
