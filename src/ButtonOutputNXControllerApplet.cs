/*
 * On this platform a press only logs an error; UpdateIcon is called on Start, on OnEnable and
 * after every press.
 */
using UnityEngine;

public class ButtonOutputNXControllerApplet : ButtonOutput
{
    ButtonPrompt prompt;

    private void Awake()
    {
        prompt = GetComponent<ButtonPrompt>();
    }

    private void Start()
    {
        UpdateIcon();
    }

    private void OnEnable()
    {
        UpdateIcon();
    }

    public override void OnButtonPress()
    {
        //do nothing on this plat
        Debug.LogError("Button not supported on this platform.");

        UpdateIcon();
    }

    private void UpdateIcon()
    {
    }
}
