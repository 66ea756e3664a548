/*
 * Base for menu options whose value is stepped with one UI axis, chosen in the inspector, while
 * the option is selected. Update reads the axis each frame. A positive value calls CyclePositive
 * and a negative one calls CycleNegative, and either one sets waitingForInputReset so nothing more
 * happens until the axis reads zero again. Selecting and deselecting the object plays the arrows
 * animator's Idle and Hidden states.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public abstract class ButtonOptionCycle : ButtonOutput, ISelectHandler, IDeselectHandler
{
    private enum CycleDirection
    {
        Horizontal, Vertical
    }

    private Selectable cSelectable;
    [SerializeField] private CycleDirection cycleDirection;
    [SerializeField] private Animator arrows;

    /// <summary>
    /// True after a step until the chosen axis returns to 0, so holding a direction steps once
    /// instead of every frame.
    /// </summary>
    private bool waitingForInputReset;


    protected abstract void CyclePositive();
    protected abstract void CycleNegative();

    private void Awake()
    {
        cSelectable = GetComponent<Selectable>();
    }

    private void Update()
    {
        // This check runs before the selection check, so a release is still seen if the option
        // loses selection while the input is held.
        if(waitingForInputReset)
        {
            waitingForInputReset = InputIsStillBeingHeld();
            return;
        }

        if (!UIInputManager.SelectableIsCurrentlySelected(gameObject))
            return;

        if (cycleDirection == CycleDirection.Horizontal)
            CheckHorizontal();

        if (cycleDirection == CycleDirection.Vertical)
            CheckVertical();
    }

    /// <summary>
    /// Only the configured axis is checked, so holding the other axis does not keep the wait going.
    /// </summary>
    private bool InputIsStillBeingHeld()
    {
        if (cycleDirection == CycleDirection.Horizontal && App.reinput.GetAxisRaw("UIHorizontal") == 0)
            return false;

        if (cycleDirection == CycleDirection.Vertical && App.reinput.GetAxisRaw("UIVertical") == 0)
            return false;

        return true;
    }

    private bool CheckHorizontal()
    {
        if (App.reinput.GetAxisRaw("UIHorizontal") > 0)
        {
            CyclePositive();
            waitingForInputReset = true;
            return true;
        }

        if (App.reinput.GetAxisRaw("UIHorizontal") < 0)
        {
            CycleNegative();
            waitingForInputReset = true;
            return true;
        }

        waitingForInputReset = false;
        return false;
    }

    private bool CheckVertical()
    {
        if (App.reinput.GetAxisRaw("UIVertical") > 0)
        {
            CyclePositive();
            waitingForInputReset = true;
            return true;
        }

        if (App.reinput.GetAxisRaw("UIVertical") < 0)
        {
            CycleNegative();
            waitingForInputReset = true;
            return true;
        }

        waitingForInputReset = false;
        return false;
    }

    void ISelectHandler.OnSelect(BaseEventData eventData)
    {
        Debug.Log("Select");
        arrows.Play("Idle");
    }

    void IDeselectHandler.OnDeselect(BaseEventData eventData)
    {
        Debug.Log("Deselect");
        arrows.Play("Hidden");
    }
}
