/*
 * Fades a set of HUD elements while the player's position lies inside an axis-aligned rectangle
 * given by areaCenter and areaSize. Start gathers the FadeableHUD components (from children unless
 * that is turned off), initialises each, and disables this component if none are found. Update
 * compares the inside test with isFaded every frame and calls SetFaded only when the two differ,
 * so fadeables are told once per transition.
 */
using UnityEngine;

public class FadeHUDGroup : MonoBehaviour
{
    private bool isFaded = false;

    [SerializeField]
    private bool automaticallyFindFadeablesInChildren = true;

    [SerializeField] private Vector2 areaCenter;
    [SerializeField] private Vector2 areaSize;

    [SerializeField]
    private FadeableHUD[] fadeables;

    private void Start()
    {
        if (!ShouldUseFade())
        {
            Destroy(this);
            return;
        }

        if (automaticallyFindFadeablesInChildren)
        {
            // Overwrites any inspector-assigned array; GetComponentsInChildren also includes
            // components on this GameObject itself.
            fadeables = GetComponentsInChildren<FadeableHUD>();
        }

        if (fadeables == null)
        {
            Error();
            return;

        }

        if (fadeables.Length == 0)
        {
            Error();
            return;
        }

        for (int i = 0; i < fadeables.Length; i++)
        {
            // Initialise does nothing if the fadeable's own Awake already ran, so this call only
            // ensures colours are cached before the first SetFaded.
            fadeables[i].Initialise();
        }
    }

    private bool ShouldUseFade()
    {
        return true;
    }

    private void Update()
    {
        if (isFaded)
        {
            if (!PlayerIsWithinArea())
            {
                SetFaded(false);
            }
        }
        else
        {
            if (PlayerIsWithinArea())
            {
                SetFaded(true);
            }
        }
    }

    private void SetFaded(bool faded)
    {
        isFaded = faded;

        for (int i = 0; i < fadeables.Length; i++)
        {
            fadeables[i].SetFaded(faded);
        }
    }

    /// <summary>
    /// Edges count as inside: centre (0,0) with size (10,4) covers x from -5 to 5 and y from -2 to
    /// 2, so a player at (5,1) is inside.
    /// </summary>
    private bool PlayerIsWithinArea()
    {
        if (Player.instance.t.position.x < areaCenter.x - areaSize.x * 0.5f)
        {
            return false;
        }
        else if (Player.instance.t.position.y < areaCenter.y - areaSize.y * 0.5)
        {
            return false;
        }
        else if (Player.instance.t.position.x > areaCenter.x + areaSize.x * 0.5f)
        {
            return false;
        }
        else if (Player.instance.t.position.y > areaCenter.y + areaSize.y * 0.5)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    private void Error()
    {
        Debug.LogError("No fadeables!", this);
        // Disabling stops Update, so SetFaded never runs over a missing list.
        enabled = false;
    }
}
