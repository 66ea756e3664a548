/*
 * Abstract base for menu button actions: each subclass puts its effect in OnButtonPress and may
 * clear automaticallyEnableInputAfterPress when something else restores UI input.
 */
using UnityEngine;

public abstract class ButtonOutput : MonoBehaviour
{
    public abstract void OnButtonPress();

    [Tooltip("If TRUE, UI input will be automatically re-enabled after this button is pressed. Tick this box for things like menu toggle options where the player should be able to click the same button again immediately. Untick it for things like page changes where we want to block input and re-enable is elsewhere.")]
    public bool automaticallyEnableInputAfterPress = true;
}
