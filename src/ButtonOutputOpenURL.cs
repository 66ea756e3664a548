/*
 * Opens one of the OpenURL entries when pressed.
 */
using UnityEngine;

public class ButtonOutputOpenURL : ButtonOutput
{
    //new system
    [SerializeField] private OpenURL.URL default_URL;
    [SerializeField] private OpenURL.URL steam_URL;

    //legacy system
    [Header("DEPRECATED")]
    [SerializeField] private string defaultURL;
    [SerializeField] private string steamURL;

    public override void OnButtonPress()
    {
        OpenURL.URL url;

        // The Steam entry is used only on Steam builds where it is set to something other than
        // NONE; otherwise default_URL is opened.
        if(App.PlatformIsSteam() && steam_URL != OpenURL.URL.NONE) //open the steam version, if available
        {
            url = steam_URL;
        }
        else
        {
            url = default_URL;
        }

        OpenURL.Open(url);
    }
}
