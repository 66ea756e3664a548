/*
 * Applies the player's cursor setting. Requests to lock and hide the cursor are overridden when
 * the setting forces it always unlocked or always locked, and GetCurrentStateIcon supplies an icon
 * that matches the setting.
 */
using UnityEngine;

public class SetCursorState : MonoBehaviour
{
    public static SetCursorState instance;

    public Sprite iconDefault, iconHidden, iconUnlocked;

    private void Awake()
    {
        instance = this;
    }

    public static void SetCursorLockedAndHidden(bool lockedAndHidden)
    {
        // Only the default mode honours the caller's request; each of the two forced modes
        // replaces it.
        if(AppSettings.cursorHideBehaviour == (int)AppSettings.CursorHideBehaviour.AlwaysUnlocked)
        {
            lockedAndHidden = false;
        }
        else if(AppSettings.cursorHideBehaviour == (int)AppSettings.CursorHideBehaviour.AlwaysLocked)
        {
            lockedAndHidden = true;
        }

        if (lockedAndHidden)
        {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }

    public static Sprite GetCurrentStateIcon()
    {
        switch(AppSettings.cursorHideBehaviour)
        {
            case (int)AppSettings.CursorHideBehaviour.AlwaysUnlocked:
                return instance.iconUnlocked;

            case (int)AppSettings.CursorHideBehaviour.AlwaysLocked:
                return instance.iconHidden;

            // Any other setting value, including the default mode, shows the default icon.
            default:
                return instance.iconDefault;
        }
    }
}
