using UnityEngine;

/// <summary>
/// The full-screen choice is kept in PlayerPrefs, apart from the save file, so it applies from
/// the first scene.
/// </summary>
public static class FullScreen
{
    private const string keyFullScreen = "fullScreen";

    public static void ToggleFullScreen()
    {
        bool fullScreen = !Screen.fullScreen;
        Screen.fullScreen = fullScreen;
        PlayerPrefs.SetInt(keyFullScreen, fullScreen ? 1 : 0);
    }

    /// <summary>
    /// With no stored choice the current mode is kept.
    /// </summary>
    public static void ApplyCurrentMode()
    {
        Screen.fullScreen = PlayerPrefs.GetInt(keyFullScreen, Screen.fullScreen ? 1 : 0) == 1;
    }
}
