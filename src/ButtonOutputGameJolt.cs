/*
 * Signs the Game Jolt user out, or hides the current menu page and opens the Game Jolt sign-in
 * window. It also keeps the button label reading Sign In or Sign Out to match. Every method
 * returns early on builds where App.PlatformUsesGameJolt is false.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

public class ButtonOutputGameJolt : ButtonOutput
{
    [SerializeField] private Text label;

    private const string locKey_SignIn = "BUTTON_LABEL_GameJolt_SignIn";
    private const string locKey_SignOut = "BUTTON_LABEL_GameJolt_SignOut";

    private void OnEnable()
    {
        if (!App.PlatformUsesGameJolt())
            return;

        UpdateLabel();
    }

    public override void OnButtonPress()
    {
        //this button does nothing when GJ isn't on the build.
        if (!App.PlatformUsesGameJolt())
            return;

        if (GameJoltScript.HasSignedInUser())
        {
            GameJoltScript.SignOut();
            UpdateLabel();
        }
        else
        {
            // The label is not changed here; OnEnable refreshes it when the button is enabled
            // again after sign-in.
            MenuPageManager.instance.HideCurrentPage();
            GameJoltScript.SignInWithCallbacks();
        }
    }

    private void UpdateLabel()
    {
        if (!App.PlatformUsesGameJolt())
            return;

        if (GameJoltScript.HasSignedInUser())
            label.text = LocalizationManager.GetTranslation(locKey_SignOut);
        else
            label.text = LocalizationManager.GetTranslation(locKey_SignIn);
    }
}
