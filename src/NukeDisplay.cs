/*
 * Shows the player's nukes as a row of icons, one per allowed nuke. Each icon is an Image whose
 * fill marks a held nuke as full, the next one as partly filled by collected pieces, and the rest
 * as empty. Initialise reads the Player singleton, so it must run after that is ready. It builds
 * the icons once and shows the current count with zero pieces. After that, ShowNukes refreshes the
 * fills and PlayAnimation plays one of the named clips.
 */
using System.Collections.Generic;
using Feet;
using UnityEngine;
using UnityEngine.UI;

public class NukeDisplay : MonoBehaviour
{
    public static NukeDisplay instance;

    [SerializeField] private Image nukeIconPrefab = null;
    [SerializeField] private Image pieceIconPrefab = null;
    [SerializeField] private Animation cAnimation=null;
    [SerializeField] private Vector2 anchoredPosition = new Vector2(32f, 0f);
    [SerializeField] private float iconSpacing=16f;
    private List<Image> nukeIcons = new List<Image>();

    /// <summary>
    /// These are the clip names passed to PlayAnimation.
    /// </summary>
    public static string animIdle = "NukeDisplay_Idle";
    public static string animInvalid = "NukeDisplay_Invalid";
    public static string animAcquire = "NukeDisplay_Acquire";
    public static string animLaunching = "NukeDisplay_Launching";

    void Awake()
    {
        instance = this;
    }

    public void Initialise()
    {
        int nukes = Player.instance.cNuke.GetNukeCount();

        CreateIcons();

        ShowNukes(nukes, 0);
    }

    void CreateIcons()
    {
        for (int i = 0; i < Player.instance.config.maxNukes; i++)
        {
            // Icons step right from the anchor. With anchor (32, 0) and spacing 16, the third icon
            // (i = 2) sits at (64, 0).
            Vector2 pos = new Vector2(anchoredPosition.x + i * iconSpacing, anchoredPosition.y);

            // The piece icon is created first, so the nuke icon becomes a later sibling and is
            // drawn over it. Only the nuke icons are kept for filling.
            Image pieceIconClone = Instantiate(pieceIconPrefab, transform.position, Quaternion.identity, transform);
            pieceIconClone.rectTransform.anchoredPosition = pos;

            Image nukeIconClone = Instantiate(nukeIconPrefab, transform.position, Quaternion.identity, transform);
            nukeIconClone.rectTransform.anchoredPosition = pos;

            nukeIcons.Add(nukeIconClone);
        }
    }

    public void ShowNukes(int nukes, int pieces)
    {
        float current = pieces;
        float max = Player.instance.config.nukePickupsPerNuke;

        float gaugeAmount = GetGaugeFill(current, max);

        for (int i = 0; i < nukeIcons.Count; i++)
        {
            // For example, with 1 nuke, 2 of 4 pieces and 3 icons: icon 0 is full, icon 1 is half
            // full and icon 2 is empty. When nukes is at least the icon count, every icon is full.
            if (i == nukes)
            {
                nukeIcons[i].fillAmount = gaugeAmount;
            }
            else if (i < nukes)
            {
                nukeIcons[i].fillAmount = 1f;
            }
            else
            {
                nukeIcons[i].fillAmount = 0f;
            }
        }
    }

    private float GetGaugeFill(float current, float max)
    {
        // The clamp caps the gauge, so pieces beyond the per-nuke amount still show as full.
        return Mathf.Clamp(current / max, 0f, 1f);
    }

    public void PlayAnimation(string animName)
    {
        cAnimation.Play(animName, PlayMode.StopAll);
    }
}
