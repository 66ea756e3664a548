/*
 * Applies one settings change per press, chosen by the inspector option: full screen, vsync,
 * controller icon style or cursor behaviour. Icon style and cursor changes also refresh the
 * visuals tied to them, either the listed controller icon displays or the cursor icon sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOutputOptionToggle : ButtonOutput
{
    private enum Option
    {
        NONE,
        FullScreen,
        Vsync,
        ControlIcons,
        CursorBehaviour
    }

    [SerializeField] private Option option;
    [SerializeField] private ControllerIconDisplay[] controllerIcons;
    [SerializeField] private Image cursorIcon; //need to handle this internally

    private void Start()
    {
        // Only cursor-behaviour buttons read cursorIcon, so buttons with other options can leave
        // it unassigned.
        if (option == Option.CursorBehaviour)
            cursorIcon.sprite = SetCursorState.GetCurrentStateIcon();
    }

    public override void OnButtonPress()
    {
        switch (option)
        {
            case Option.FullScreen:
                FullScreen.ToggleFullScreen();
                break;

            case Option.Vsync:
                ToggleVsync();
                break;

            case Option.ControlIcons:
                ChangeControlIcons();
                break;

            case Option.CursorBehaviour:
                ChangeCursorBehaviour();
                break;

            default:
                Debug.LogError("No option selected.");
                break;
        }
    }

    /// <summary>
    /// Any nonzero count, 2 included, is treated as on and becomes 0.
    /// </summary>
    private void ToggleVsync()
    {
        // Switches between off and every vertical blank, with no steps between.
        if (QualitySettings.vSyncCount == 0)
            QualitySettings.vSyncCount = 1;
        else
            QualitySettings.vSyncCount = 0;
    }

    private void ChangeControlIcons()
    {
        AppSettings.GoToNextControllerStyle();

        // Each assigned display refreshes so the new style shows at once.
        for (int i = 0; i < controllerIcons.Length; i++)
            controllerIcons[i].Refresh();
    }

    private void ChangeCursorBehaviour()
    {
        AppSettings.GoToNextCursorBehaviour();
        cursorIcon.sprite = SetCursorState.GetCurrentStateIcon();
    }
}
