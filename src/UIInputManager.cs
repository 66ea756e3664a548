/*
 * Singleton that gates menu input and manages the EventSystem selection. SetInputAllowed stores
 * the flag that MenuInputAllowed reads and enables or disables the UI controller map with it. A
 * prompt press blocks input, selects the prompt if it is not already selected, and fires the
 * prompt's output after a short real-time delay; input is not re-allowed here. The static helpers
 * go through instance, so Awake must have run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Feet;
using Rewired;


public class UIInputManager : MonoBehaviour
{
    public static UIInputManager instance;

    [SerializeField] private EventSystem eventSystem = null;

    private bool allowMenuInput = true;

    public static InputMethod currentInputMethod;

    public enum InputMethod
    {
        Keyboard,
        Controller,
    }

    #region Controller

    public ButtonShortcutConfig confirmButtonShortcut;

    #endregion

    const float delayOnButtonPressed = 0.0325f;

    void Awake()
    {
        instance = this;

        currentInputMethod = InputMethod.Keyboard;
    }

    public static bool MenuInputAllowed()
    {
        return instance.allowMenuInput;
    }

    public void SetInputAllowed(bool newState)
    {
        allowMenuInput = newState;
        ControllerMapEnabling.SetMapEnabled_UI(newState);
    }

    public void ChangeSelection(Selectable newSelection)
    {
        // Clearing first makes the EventSystem treat the new object as a fresh selection, even if
        // it was already selected.
        eventSystem.SetSelectedGameObject(null);
        eventSystem.SetSelectedGameObject(newSelection.gameObject);
    }

    public void ButtonPromptPressed(ButtonPrompt buttonPrompt)
    {
        SetInputAllowed(false);

        if (!SelectableIsCurrentlySelected(buttonPrompt.gameObject))
        {
            ChangeSelection(buttonPrompt.cSelectable);
        }

        StartCoroutine(instance.ButtonPromptPressedCoroutine(buttonPrompt));
    }

    IEnumerator ButtonPromptPressedCoroutine(ButtonPrompt buttonPrompt)
    {
        // Real-time waiting ignores timeScale, so the 0.0325 s delay also passes while the game is
        // paused.
        yield return new WaitForSecondsRealtime(delayOnButtonPressed);
        buttonPrompt.TriggerOutput();
    }

    public static bool SelectableIsCurrentlySelected(GameObject selectable)
    {
        return selectable == instance.eventSystem.currentSelectedGameObject;
    }
}
