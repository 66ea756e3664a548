/*
 * Steps the credits display to its next or previous page; any stored value other than these two
 * does nothing.
 */
using UnityEngine;

public class ButtonOutputCreditsControl : ButtonOutput
{
    [SerializeField] private Control control;

    private enum Control
    {
        Next, Previous
    }

    public override void OnButtonPress()
    {
        switch(control)
        {
            case Control.Next:
                CreditsDisplay.instance.ShowNextPage();
                break;

            case Control.Previous:
                CreditsDisplay.instance.ShowPreviousPage();
                break;
        }
    }
}
