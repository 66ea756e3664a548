/*
 * Fades a UI Text by writing the colour chosen for the fade state to it, then lets the base class
 * toggle any Shadow.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class FadeableHUD_Text : FadeableHUD
{
    private Text cText;

    protected override Color GetCurrentColour()
    {
        return cText.color;
    }

    public override void GetCorrespondingComponent()
    {
        cText = GetComponent<Text>();
    }

    public override void SetFaded(bool faded)
    {
        cText.color = GetColourForFadeState(faded);

        base.SetFaded(faded);
    }
}
