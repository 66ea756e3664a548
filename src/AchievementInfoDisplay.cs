/*
 * Builds the text shown for a selected achievement and turns that text on or off.
 * ShowAchievementInfo writes the translated name, tinted yellow when unlocked and pink when
 * locked, then the translated description, then a rounded progress percentage for the four grind
 * achievements. Revert hides the text again.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class AchievementInfoDisplay : MonoBehaviour
{
    [SerializeField] private Text nameText;
    [SerializeField] private Text descriptionText;
    [SerializeField] private Text infoText;

    public static AchievementInfoDisplay instance; //public reference so achievement buttons can show their info

    void Awake()
    {
        instance = this;
        // Starts hidden, so no text shows until an achievement is selected.
        Revert();
    }

    public void ShowAchievementInfo(AchievementConfig config, bool unlocked)
    {
        string info = "";

        if (unlocked)
            info += ColourManager.GetRichTextTagOpen(ColourManager.monoYellow);
        else
            info += ColourManager.GetRichTextTagOpen(ColourManager.monoPink);

        info = info + LocalizationManager.GetTranslation(config.nameLocKey) + ColourManager.richTextTagClose + "\n" + LocalizationManager.GetTranslation(config.descriptionLocKey);

        float percentComplete = GetPercentageComplete(config.achievement);
        if (percentComplete >= 0f) //negative means this achievement has no progress to show
        {
            int roundedPercent = Mathf.RoundToInt(percentComplete);
            info = info + "\n" + roundedPercent + "%";
        }

        infoText.text = info;
        Show();
    }

    private void Show()
    {
        infoText.gameObject.SetActive(true);
    }

    public void Revert()
    {
        infoText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each grind achievement pairs a stat counter with its target. For example, 1500 of 3000
    /// bullets absorbed gives 50, shown as 50%, and counts past the target give values above 100.
    /// </summary>
    private float GetPercentageComplete(Achievement achievement)
    {
        switch (achievement)
        {
            case Achievement.Grind_AbsorbBullets:
                return GetAsPercent(Stats.bulletsAbsorbed, 3000);

            case Achievement.Grind_CollectCoins:
                return GetAsPercent(Stats.coinsCollected, 100);

            case Achievement.Grind_KillGhosts:
                return GetAsPercent(Stats.ghostsDestroyed, 3000);

            case Achievement.Grind_StunEnemies:
                return GetAsPercent(Stats.ghostsStunned, 200);

            default:
                return -1f;
        }
    }

    private float GetAsPercent(int current, int total)
    {
        // Converting to float first keeps the division from truncating; as ints, 1500 / 3000 would
        // be 0.
        float currentValue = current;
        float totalValue = total;
        return currentValue / totalValue * 100f;
    }
}
