/*
 * Cycles the equipped mod of one category and writes the translated name of the newly equipped mod
 * into a label. Each cycle direction first moves RobotMods to the next or previous mod for that
 * category, then reads back the equipped config to set the label.
 */
using I2.Loc;
using UnityEngine.UI;



public class ButtonOutputSelectRobotMod : ButtonOptionCycle
{
	[UnityEngine.Header("Change Robot Mod")]
	[UnityEngine.SerializeField]
	private RobotMods.Category partCategory;
	[UnityEngine.SerializeField]
	private Text partLabel;
	
	/// <summary>
	/// Left empty, so a press does nothing; only the cycle overrides change the mod.
	/// </summary>
	public override void OnButtonPress()
	{
		
	}

	protected override void CyclePositive()
	{
		switch (partCategory)
		{
			// Each case advances the equipped mod first and then reads the equipped mod back, so
			// the label always shows what RobotMods now holds.
			case RobotMods.Category.Core:
				RobotMods.instance.GoToNextCore();
				ChangeMod(RobotMods.instance.GetEquippedCore());
				break;
			case RobotMods.Category.Battery:
				RobotMods.instance.GoToNextBattery();
				ChangeMod(RobotMods.instance.GetEquippedBattery());
				break;
			case RobotMods.Category.Aux:
				RobotMods.instance.GoToNextGrapple();
				ChangeMod(RobotMods.instance.GetEquippedAux());
				break;
			// An unhandled category logs an error and leaves the label unchanged.
			default:
				UnityEngine.Debug.LogError("Category not defined.");
				return;
		}
	}
	protected override void CycleNegative()
	{
		switch (partCategory)
		{
			case RobotMods.Category.Core:
				RobotMods.instance.GoToPreviousCore();
				ChangeMod(RobotMods.instance.GetEquippedCore());
				break;
			case RobotMods.Category.Battery:
				RobotMods.instance.GoToPreviousBattery();
				ChangeMod(RobotMods.instance.GetEquippedBattery());
				break;
			case RobotMods.Category.Aux:
				RobotMods.instance.GoToPreviousGrapple();
				ChangeMod(RobotMods.instance.GetEquippedAux());
				break;
			default:
				UnityEngine.Debug.LogError("Category not defined.");
				return;
		}
	}

	/// <summary>
	/// The label text comes from the config's localisation key, not from a stored name.
	/// </summary>
	private void ChangeMod(PlayerModConfigBase mod)
	{
		partLabel.text = LocalizationManager.GetTranslation(mod.friendlyName_LocKey);
	}
}
