/*
 * Fills two aligned text columns in the robot shop: localised stat labels and the matching values
 * from a core, a battery and an aux mod, each group in its own colour. By default the values come
 * from the equipped mods and refresh on the mod-equipped event while enabled. The DisplayStats_
 * methods preview one shop mod by index in place of the equipped one of its kind. Labels and
 * values share the break strings, so the group gap chosen by UpdateDoubleBreak keeps the two
 * columns line for line.
 */
using Feet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RobotModStatsDisplay : MonoBehaviour
{
    public static RobotModStatsDisplay instance;

    string br = "\n";
    string doubleBreak = "\n\n";

    [SerializeField] private Text statsList = null;

    [SerializeField] private Text labelsList = null;

    PlayerCoreConfig currentCore;
    PlayerBatteryConfig currentBattery;
    PlayerAuxConfig currentAux;

    string colourTagCore, colourTagBattery, colourTagAux;

    string colourTagClose = "</color>";

    void Awake()
    {
        instance = this;

        // Builds rich-text open tags of the form "<color=#RRGGBB>" from the ColourManager colours.
        colourTagCore = "<color=#" + ColorUtility.ToHtmlStringRGB(ColourManager.monoOrange) + ">";
        colourTagBattery = "<color=#" + ColorUtility.ToHtmlStringRGB(ColourManager.monoBlue) + ">";
        colourTagAux = "<color=#" + ColorUtility.ToHtmlStringRGB(ColourManager.monoYellow) + ">";
    }

    // Start is called before the first frame update
    void Start()
    {
        GetCurrentMods();
    }

    void RefreshLabels()
    {
        // Eight labels are built in three groups of 2, 3 and 3, split by doubleBreak. Their order
        // must match the values in DisplaySpecificStats line for line.
        string labels = I2.Loc.LocalizationManager.GetTranslation("SHOP_STATS_Health") + br + I2.Loc.LocalizationManager.GetTranslation("SHOP_STATS_Speed") + doubleBreak + I2.Loc.LocalizationManager.GetTranslation("SHOP_STATS_BatterySize") + br + I2.Loc.LocalizationManager.GetTranslation("SHOP_STATS_Recharge") + br + I2.Loc.LocalizationManager.GetTranslation("SHOP_STATS_BeamCost") + doubleBreak + I2.Loc.LocalizationManager.GetTranslation("SHOP_STATS_GrabRange") + br + I2.Loc.LocalizationManager.GetTranslation("SHOP_STATS_Stun") + br + I2.Loc.LocalizationManager.GetTranslation("SHOP_STATS_Nukes");
        labelsList.text = labels;
    }

    void OnEnable()
    {
        // The handler is subscribed only while enabled and removed in OnDisable, so repeated
        // toggling does not stack duplicate handlers.
        RobotMods.OnModEquipped += GetCurrentMods;
        UpdateDoubleBreak();
        RefreshLabels();
        // The stats follow with the same spacing and any mod equipped meanwhile; the first enable
        // leaves them to Start.
        if (currentCore != null)
        {
            GetCurrentMods();
        }
    }

    void OnDisable()
    {
        RobotMods.OnModEquipped -= GetCurrentMods;
    }

    void GetCurrentMods()
    {
        currentBattery = RobotMods.instance.GetEquippedBattery();
        currentCore = RobotMods.instance.GetEquippedCore();
        currentAux = RobotMods.instance.GetEquippedAux();

        DisplayCurrentStats();
    }

    public void DisplayCurrentStats()
    {
        DisplaySpecificStats(currentCore, currentBattery, currentAux);
    }

    public void DisplayStats_Core(int i)
    {
        // The index selects from the shop's core list, which is shown against the equipped battery
        // and aux.
        DisplaySpecificStats(RobotMods.instance.coreMods[i], currentBattery, currentAux);
    }

    public void DisplayStats_Battery(int i)
    {
        DisplaySpecificStats(currentCore, RobotMods.instance.batteryMods[i], currentAux);
    }

    public void DisplayStats_Aux(int i)
    {
        DisplaySpecificStats(currentCore, currentBattery, RobotMods.instance.auxMods[i]);
    }

    public void DisplaySpecificStats(PlayerCoreConfig core, PlayerBatteryConfig battery, PlayerAuxConfig aux)
    {
        // Multipliers are shown as percentages. For example, a speed multiplier of 1.25 shows as
        // "125%". Counts such as health, cells and nukes are shown raw.
        string stats = colourTagCore + core.maxHealth + br + core.globalSpeedMultiplier * 100 + "%" + colourTagClose + doubleBreak + colourTagBattery + battery.energyCells + br + battery.globalEnergyRegenMultiplier * 100 + "%" + br + battery.energyToBreakChain + colourTagClose + doubleBreak + colourTagAux + aux.grappleGrabRange * 100 + "%" + br + aux.stunDuration * 100 + "%" + br + aux.additionalNukes + colourTagClose;

        statsList.text = stats;
    }

    void UpdateDoubleBreak()
    {
        // For these two language codes the gap between groups shrinks to a single line break.
        // Every other language gets a blank line.
        if (I2.Loc.LocalizationManager.CurrentLanguageCode == "zh-CN" || 
            I2.Loc.LocalizationManager.CurrentLanguageCode == "ru")
        {
            doubleBreak = br;
        }
        else
        {
            doubleBreak = br + br;
        }
    }
}
