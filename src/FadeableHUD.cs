/*
 * Base for HUD elements that switch between full and reduced alpha. Subclasses supply the graphic
 * component and read its colour. Initialise runs once, from Awake or earlier through FadeHUDGroup,
 * and caches the default colour, a faded copy and whether a Shadow is present.
 * GetColourForFadeState returns those cached colours, or with dynamicColour the live colour with
 * its alpha forced. The base SetFaded turns the shadow off while faded.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class FadeableHUD : MonoBehaviour
{
    /// <summary>
    /// Alpha used while faded, e.g. 0.3 leaves the element at 30% opacity.
    /// </summary>
    [Range(0, 1)] protected float alphaWhenFaded = 0.3f;

    protected Color defaultColour;
    protected Color fadedColour;

    [SerializeField, Tooltip("If TRUE, the colour will be recalculated every time the object toggles. Use this if the colour can change dynamically during gameplay. Otherwise, when FALSE, the default colour is cached once on start.")]
    protected bool dynamicColour = false;

    private bool initialised = false;

    private Shadow shadow;
    private bool hasShadow;

    public abstract void GetCorrespondingComponent();

    protected abstract Color GetCurrentColour();

    private void Awake()
    {
        Initialise();
    }

    public void Initialise()
    {
        if (initialised)
        {
            return;
        }

        GetCorrespondingComponent();

        // Must follow GetCorrespondingComponent, since subclasses read the colour from the
        // component it fetches.
        defaultColour = GetCurrentColour();

        fadedColour = defaultColour;
        fadedColour.a = alphaWhenFaded;

        shadow = GetComponent<Shadow>();
        if (shadow == null)
        {
            hasShadow = false;
        }
        else
        {
            hasShadow = true;
        }

        initialised = true;
    }

    public virtual void SetFaded(bool faded)
    {
        if (hasShadow)
        {
            shadow.enabled = !faded;
        }
    }

    protected virtual Color GetColourForFadeState(bool faded)
    {
        if (dynamicColour)
        {
            Color c = GetCurrentColour();

            if (faded)
            {
                c.a = alphaWhenFaded;
            }
            else
            {
                // Sets alpha to 1 rather than the element's original alpha, unlike the cached
                // defaultColour path.
                c.a = 1;
            }

            return c;
        }
        else
        {
            if (faded)
            {
                return fadedColour;
            }
            else
            {
                return defaultColour;
            }
        }
    }
}
