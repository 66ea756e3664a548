/// <summary>
/// Player settings that SaveManager keeps: stage, volumes, cursor behaviour and control icons.
/// </summary>
public static class AppSettings
{
    public static int difficulty;
    public static float volumeMaster = 1f;
    public static float volumeSound = 1f;
    public static float volumeMusic = 1f;
    public static int cursorHideBehaviour;
    public static ControllerStyle controllerStyle;

    /// <summary>
    /// Stored as an int, so new values belong at the end.
    /// </summary>
    public enum CursorHideBehaviour
    {
        DefaultIfNotLocked,
        AlwaysUnlocked,
        AlwaysLocked
    }

    /// <summary>
    /// Stored in the save, so new values belong at the end.
    /// </summary>
    public enum ControllerStyle
    {
        KeyboardOnly,
        KeyboardAndMouse,
        Xbox,
        PlayStation,
        NintendoSwitch_Directions,
        NintendoSwitch_Labels
    }

    public static ControllerStyle GetDefaultControllerStyle()
    {
        if (App.appConfig.platform == AppConfig.Platform.NintendoSwitch)
        {
            return ControllerStyle.NintendoSwitch_Labels;
        }

        return ControllerStyle.KeyboardAndMouse;
    }

    public static ControllerStyle GetCurrentControlIconStyle()
    {
        return controllerStyle;
    }

    /// <summary>
    /// Steps through every style and wraps from the last back to the first.
    /// </summary>
    public static void GoToNextControllerStyle()
    {
        controllerStyle = (ControllerStyle)(((int)controllerStyle + 1) % System.Enum.GetValues(typeof(ControllerStyle)).Length);
    }

    /// <summary>
    /// The new behaviour applies at once, with the cursor as the menus want it: free unless the
    /// setting locks it.
    /// </summary>
    public static void GoToNextCursorBehaviour()
    {
        cursorHideBehaviour = (cursorHideBehaviour + 1) % System.Enum.GetValues(typeof(CursorHideBehaviour)).Length;
        SetCursorState.SetCursorLockedAndHidden(false);
    }
}
