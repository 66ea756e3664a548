/*
 * Shows at most one control hint at a time by activating one of four inspector-assigned
 * GameObjects picked from the ControlHint enum, and can hide it again after a set time. ShowHint
 * hides whatever was showing first, so a new hint replaces the old one along with its timer.
 * Update checks the clock only while a timed hint is active, and HideCurrentHint clears the
 * reference and the timer together. Nothing is shown when the difficulty config turns tutorials
 * off.
 */
using UnityEngine;

public class ControlHintManager : MonoBehaviour
{
    public static ControlHintManager instance;

    [SerializeField] private GameObject movement;

    [SerializeField] private GameObject grab;
    [SerializeField] private GameObject chain;

    [SerializeField] private GameObject destroy;

    private GameObject currentHint;
    private bool hideAfterDelay = false;
    /// <summary>
    /// Absolute Time.time at which the hint expires, e.g. a hint shown at 12 s for 3 s expires at
    /// 15 s.
    /// </summary>
    private float hideTime;

    public enum ControlHint
    {
        Movement,
        Grab,
        Chain,
        Destroy
    }


    void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        if (!hideAfterDelay)
        {
            return;
        }

        if (Time.time >= hideTime)
        {
            HideCurrentHint();
        }
    }

    public void ShowHint(ControlHint hint, float duration)
    {
        if (!App.difficultyConfig.showTutorials)
        {
            return;
        }

        HideCurrentHint();

        Debug.Log("Show " + hint + " for " + duration + " seconds.");

        currentHint = GetHint(hint);
        currentHint.SetActive(true);

        //Start timer to hide hint (duration <= 0 means display forever)
        if (duration > 0)
        {
            hideTime = Time.time + duration;
            hideAfterDelay = true;
        }
        else
        {
            hideAfterDelay = false;
        }
    }

    public void HideCurrentHint()
    {
        if(currentHint != null)
        {
            currentHint.SetActive(false);
        }

        currentHint = null;
        hideAfterDelay = false;
    }

    public void HideHint(ControlHint hint)
    {
        GameObject theRequestedHint = GetHint(hint);

        // Hides only if the requested hint is the one showing, so hiding a hint that was already
        // replaced leaves the newer one visible.
        if (currentHint == theRequestedHint)
        {
            HideCurrentHint();
        }
    }

    private GameObject GetHint(ControlHint hint)
    {
        switch (hint)
        {
            case ControlHint.Chain:
                return chain;
            case ControlHint.Destroy:
                return destroy;
            case ControlHint.Grab:
                return grab;
            case ControlHint.Movement:
                return movement;
            default:
                Debug.LogError("Undefined hint type.");
                return null;
        }
    }
}
