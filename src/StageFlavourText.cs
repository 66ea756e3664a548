/*
 * On each enable, sets the Text to the translated flavour text of App.difficultyConfig.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageFlavourText : MonoBehaviour
{
    public Text cText;

    void OnEnable()
    {
        cText.text = I2.Loc.LocalizationManager.GetTranslation(App.difficultyConfig.flavourTextLocalisationKey);
    }
}
