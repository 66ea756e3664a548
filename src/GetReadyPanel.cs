/*
 * Each time the panel is enabled, fills it with the translated stage name and the translated names
 * of the equipped core, battery and aux mods, so the text matches the current difficulty and
 * loadout.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetReadyPanel : MonoBehaviour
{
    [SerializeField] private Text stageName;
    [SerializeField] private Text coreMod;
    [SerializeField] private Text batteryMod;
    [SerializeField] private Text auxMod;

    private void OnEnable()
    {
        stageName.text = I2.Loc.LocalizationManager.GetTranslation(App.difficultyConfig.stageNameLocalisationKey);
        coreMod.text = I2.Loc.LocalizationManager.GetTranslation(RobotMods.instance.GetEquippedCore().friendlyName_LocKey);
        batteryMod.text = I2.Loc.LocalizationManager.GetTranslation(RobotMods.instance.GetEquippedBattery().friendlyName_LocKey);
        auxMod.text = I2.Loc.LocalizationManager.GetTranslation(RobotMods.instance.GetEquippedAux().friendlyName_LocKey);
    }
}
