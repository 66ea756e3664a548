/// <summary>
/// Switches the Rewired map categories on and off, and remembers the state each was last asked
/// for so it can be checked against the maps.
/// </summary>
public static class ControllerMapEnabling
{
    private const string categoryGameplay = "Gameplay";
    private const string categoryUI = "UI";
    private const string categorySkipDelays = "SkipDelays";

    private static bool targetGameplay = true;
    private static bool targetUI = true;
    private static bool targetSkip = true;

    public static void SetMapEnabled_Gameplay(bool state)
    {
        targetGameplay = state;
        Apply(state, categoryGameplay);
    }

    public static void SetMapEnabled_UI(bool state)
    {
        targetUI = state;
        Apply(state, categoryUI);
    }

    public static void SetMapEnabled_SkipDelays(bool state)
    {
        targetSkip = state;
        Apply(state, categorySkipDelays);
    }

    public static bool GetTargetGameplay()
    {
        return targetGameplay;
    }

    public static bool GetTargetUI()
    {
        return targetUI;
    }

    public static bool GetTargetSkip()
    {
        return targetSkip;
    }

    private static void Apply(bool state, string categoryName)
    {
        // Before App has its input player there are no maps to change; the target still counts.
        if (App.reinput == null)
        {
            return;
        }

        App.reinput.controllers.maps.SetMapsEnabled(state, categoryName);
    }
}
