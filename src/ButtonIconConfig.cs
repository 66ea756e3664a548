/*
 * Picks one controller style's sprite for each control function, using the enum value as the array
 * index.
 */
using UnityEngine;

/// <summary>
/// The button icons of one controller style.
/// </summary>
public class ButtonIconConfig : ScriptableObject
{
    [Tooltip("Indexed by ControllerIcons.ControlFunction. Empty entries show no icon.")]
    public Sprite[] icons;

    public Sprite GetIconByFunction(ControllerIcons.ControlFunction function)
    {
        int index = (int)function;
        // A null array or an out-of-range index gives no icon.
        if (icons == null || index < 0 || index >= icons.Length)
        {
            return null;
        }

        return icons[index];
    }
}
