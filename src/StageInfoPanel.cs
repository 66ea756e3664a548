/*
 * Singleton stage-select panel with two views. The unlocked view shows the stage name, the
 * localised difficulty, the best score and best level for that difficulty, and the flavour text.
 * The locked view shows how to unlock, with the required level filled in. ShowInfo and
 * ShowLockedInfo each turn on only their own view and neither hides the other. ClearInfo, also run
 * on Awake, turns both off. The difficulty names are re-translated on each enable.
 */
using Feet;
using UnityEngine;
using UnityEngine.UI;

public class StageInfoPanel : MonoBehaviour
{
    string br = "\n";

    public static StageInfoPanel instance;

    #region Components

    [Header("Components")]

    [SerializeField] private Text stageNameText= null;
    [SerializeField] private Text difficultyText= null;
    [SerializeField] private Text bestScoreText= null;
    [SerializeField] private Text bestLevelText= null;
    [SerializeField] private Text lockedText= null;
    [SerializeField] private Text flavourText = null;

    [SerializeField] private GameObject unlockedInfo= null;
    [SerializeField] private GameObject lockedInfo= null;

    #endregion

    #region Strings

    [Header("Strings")]

    const string stringHowToUnlock_LocKey = "STAGE_INFO_HowToUnlock";

    string stringEasy;
    string stringNormal;
    string stringHard;

    const string stringDifficultyEasy = "DIFFICULTY_Easy";
    const string stringDifficultyNormal = "DIFFICULTY_Normal";
    const string stringDifficultyHard = "DIFFICULTY_Hard";

    #endregion

    void Awake()
    {
        instance = this;

        ClearInfo();
    }

    private void OnEnable()
    {
        stringEasy = I2.Loc.LocalizationManager.GetTranslation(stringDifficultyEasy);
        stringNormal = I2.Loc.LocalizationManager.GetTranslation(stringDifficultyNormal);
        stringHard = I2.Loc.LocalizationManager.GetTranslation(stringDifficultyHard);
    }

    public void ShowInfo(DifficultyConfig config)
    {
        stageNameText.text = I2.Loc.LocalizationManager.GetTranslation(config.stageNameLocalisationKey);
        difficultyText.text = GetDifficultyString(config.difficulty);
        bestScoreText.text = GetBestScoreString(config.difficulty);
        bestLevelText.text = GetBestLevelString(config.difficulty);
        flavourText.text = I2.Loc.LocalizationManager.GetTranslation(config.flavourTextLocalisationKey);

        unlockedInfo.SetActive(true);
    }

    public void ShowLockedInfo(ButtonLockConfig config)
    {
        lockedText.text = GetLockedString(config);

        lockedInfo.SetActive(true);
    }

    public void ClearInfo()
    {
        unlockedInfo.SetActive(false);
        lockedInfo.SetActive(false);
        // Only the four unlocked-view texts are blanked. lockedText and flavourText keep their
        // last value.
        stageNameText.text = "";
        difficultyText.text = "";
        bestScoreText.text = "";
        bestLevelText.text = "";
    }

    string GetDifficultyString(App.DifficultyMode difficulty)
    {
        switch (difficulty)
        {
            case App.DifficultyMode.Easy:
            return stringEasy;

            case App.DifficultyMode.Normal:
            return stringNormal;

            case App.DifficultyMode.Hard:
            return stringHard;

            default:
            // An unhandled difficulty is logged and shows a visible error string instead of a
            // blank.
            Debug.LogError("Stage difficulty not accounted for: " + difficulty);
            return "ERROR!";
        }
    }

    string GetBestScoreString(App.DifficultyMode difficulty)
    {
        int best = HighScore.GetHighScoreForSpecificDifficulty(difficulty);

        string value;

        // A best of 0 counts as no record and shows "--", so a real best of 0 looks the same.
        if (best == 0)
            value = "--";
        else
            value = EggTools.EggHelper.DisplayLargeNumberWithCommas(best);

        return value;
    }

    string GetBestLevelString(App.DifficultyMode difficulty)
    {
        int best = Stats.GetHighestLevelReached(difficulty);

        string value;

        if (best == 0)
            value = "--";
        else
            value = EggTools.EggHelper.DisplayLargeNumberWithCommas(best);

        return value;
    }

    string GetLockedString(ButtonLockConfig lockConfig)
    {
        // The translation's "##" token is replaced by the required level. For example,
        // levelReached 10 puts "10" where "##" was.
        return I2.Loc.LocalizationManager.GetTranslation(stringHowToUnlock_LocKey).Replace("##", lockConfig.levelReached.ToString());
    }
}
