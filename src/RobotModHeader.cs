/*
 * Each instance registers its Text as the static header for one mod category. Static methods can
 * then show "<category> - <mod name>" on that header and later set it back to the bare category
 * name. The category labels are static and shared by all instances. They are reloaded from
 * localisation whenever any instance is enabled. A category whose instance has not woken leaves
 * its header field null, so the static calls depend on the headers having run Awake first.
 */
using Feet;
using UnityEngine;
using UnityEngine.UI;

public class RobotModHeader : MonoBehaviour
{
    [SerializeField] private RobotMods.Category modCategory = RobotMods.Category.Battery;

    [SerializeField] private Text cText = null;

    const string dividerString = " - ";

    /// <summary>
    /// These defaults apply until an enable loads the translations.
    /// </summary>
    static string batteryString = "Battery";
    static string coreString = "Core";
    static string grappleString = "Auxiliary";

    // localised strings
    const string batteryString_LocKey = "SHOP_PART_Battery";
    const string coreString_LocKey = "SHOP_PART_Core";
    const string grappleString_LocKey = "SHOP_PART_Aux";

    public static Text batteryHeader;
    public static Text coreHeader;
    public static Text grappleHeader;

    /// <summary>
    /// If two instances share a category, the one that wakes last owns that header.
    /// </summary>
    void Awake()
    {
        switch (modCategory)
        {
            case RobotMods.Category.Battery:
                batteryHeader = cText;
                break;

            case RobotMods.Category.Core:
                coreHeader = cText;
                break;

            case RobotMods.Category.Aux:
                grappleHeader = cText;
                break;

            default:
                Debug.LogError("Category undefined.");
                break;
        }
    }

    private void OnEnable()
    {
        // Every enabled instance reloads all three labels, not only its own.
        batteryString = I2.Loc.LocalizationManager.GetTranslation(batteryString_LocKey);
        coreString = I2.Loc.LocalizationManager.GetTranslation(coreString_LocKey);
        grappleString = I2.Loc.LocalizationManager.GetTranslation(grappleString_LocKey);
    }

    public static void ShowHeaderWithModName(RobotMods.Category category, PlayerModConfigBase mod)
    {
        // For example, for a core this builds " - " plus the translated mod name, which is then
        // appended to the translated core label.
        string displayString = dividerString + I2.Loc.LocalizationManager.GetTranslation(mod.friendlyName_LocKey);


        switch (category)
        {
            case RobotMods.Category.Battery:
                batteryHeader.text = batteryString + displayString;
                break;

            case RobotMods.Category.Core:
                coreHeader.text = coreString + displayString;
                break;

            case RobotMods.Category.Aux:
                grappleHeader.text = grappleString + displayString;
                break;

            default:
                Debug.LogError("Category undefined.");
                break;
        }
    }

    /// <summary>
    /// Restores the label without the mod name.
    /// </summary>
    public static void RevertHeader(RobotMods.Category category)
    {
        switch (category)
        {
            case RobotMods.Category.Battery:
                batteryHeader.text = batteryString;
                break;

            case RobotMods.Category.Core:
                coreHeader.text = coreString;
                break;

            case RobotMods.Category.Aux:
                grappleHeader.text = grappleString;
                break;

            default:
                Debug.LogError("Category undefined.");
                break;
        }
    }
}
