using UnityEngine;

/// <summary>
/// A key that presses a menu button directly, and how to show it: a label for keyboards, an icon
/// for controllers.
/// </summary>
public class ButtonShortcutConfig : ScriptableObject
{
    [Tooltip("Rewired action that triggers the shortcut.")]
    public string actionName;
    public string keyboardLabel;
    [Tooltip("The icon comes from ControllerIcons, so it follows the chosen controller style.")]
    public ControllerIcons.ControlFunction function;

    public string GetShortcutLabel()
    {
        return keyboardLabel;
    }

    public Sprite GetShortcutIcon()
    {
        return ControllerIcons.instance.GetIconByFunction(function);
    }

    public bool ShortcutPressed()
    {
        return App.reinput.GetButtonDown(actionName);
    }
}
