/*
 * Fades a UI Image by writing the colour chosen for the fade state to it, then lets the base class
 * toggle any Shadow.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class FadeableHUD_Image : FadeableHUD
{
    private Image cImage;

    protected override Color GetCurrentColour()
    {
        return cImage.color;
    }

    public override void GetCorrespondingComponent()
    {
        cImage = GetComponent<Image>();
    }

    public override void SetFaded(bool faded)
    {
        cImage.color = GetColourForFadeState(faded);

        base.SetFaded(faded);
    }
}
