/*
 * Keeps the screen at the resolution set in the app config. CheckResolution compares the current
 * screen size with the configured width and height, and forces that resolution whenever either one
 * differs.
 */
using UnityEngine;

public static class NXResolutionController
{
    public static void CheckResolution()
    {
        if(Screen.currentResolution.width !=
                            App.appConfig.defaultResolutionSwitch.x ||
           Screen.currentResolution.height !=
                            App.appConfig.defaultResolutionSwitch.y)
        {
            ApplyStandardResolution();
        }
    }

    public static void ApplyStandardResolution()
    {
        // The third argument requests fullscreen.
        Screen.SetResolution(App.appConfig.defaultResolutionSwitch.x,
                             App.appConfig.defaultResolutionSwitch.y, true);
    }
}
