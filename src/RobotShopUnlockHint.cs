/*
 * Singleton panel, hidden on wake, that names the achievement needed to unlock a shop item. It
 * shows a localised heading with the achievement's translated name below it in yellow rich text.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotShopUnlockHint : MonoBehaviour
{
    public static RobotShopUnlockHint instance;

    [SerializeField] private Text achievementName = null;

    void Awake()
    {
        instance = this;   
        Hide();
    }

    public void Show(AchievementConfig achievement)
    {
        string hintText = I2.Loc.LocalizationManager.GetTranslation("SHOP_LOCKED_Achievement") + "\n" + ColourManager.GetRichTextTagOpen(ColourManager.monoYellow) + I2.Loc.LocalizationManager.GetTranslation(achievement.nameLocKey) + ColourManager.richTextTagClose;

        achievementName.text = hintText;

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
