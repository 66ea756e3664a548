/*
 * On the release of the configured key, opens one web address: steamURL when the platform is
 * Steam, otherwise defaultURL.
 */
using UnityEngine;

public class OpenURLOnButtonPress : MonoBehaviour
{
    public KeyCode button;
    public string defaultURL;
    public string steamURL;

    private void Update()
    {
        // GetKeyUp fires on the frame the key is released, so holding the key opens the address
        // only once.
        if(Input.GetKeyUp(button))
        {
            if(App.PlatformIsSteam())
            {
                Application.OpenURL(steamURL);
            }
            else
            {
                Application.OpenURL(defaultURL);
            }
        }
    }
}
