/*
 * Switches the localization language to the name set in the inspector, or logs an error and keeps
 * the current language if that name is unknown.
 */
using UnityEngine;
using I2.Loc;

public class ButtonOutputLanguageChange : ButtonOutput
{
    [SerializeField] private string language;

    public override void OnButtonPress()
    {
        if (LocalizationManager.HasLanguage(language))
        {
            Debug.Log("Changing language to: " + language);
            LocalizationManager.CurrentLanguage = language;
        }
        else
            Debug.LogError("Language not supported: " + language);
    }
}
