using UnityEngine;

public class ButtonOutputQuitApp : ButtonOutput
{
    private void Awake()
    {
        // Input stays blocked after the press, so nothing can stop the quit once started.
        automaticallyEnableInputAfterPress = false; //so there's no way to block the quit due to prompts
    }

    public override void OnButtonPress()
    {
        App.QuitApp();
    }
}
