/*
 * Locks a stage-select button at Start when the player has not yet reached the level set in its
 * lock config, reading the stage's difficulty from ButtonOutputStageSelect on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockButton : MonoBehaviour
{
	private ButtonPrompt button;
	private ButtonOutputStageSelect stageSelect;

	public ButtonLockConfig config;



	private void Awake()
	{
		button = GetComponent<ButtonPrompt>();
		stageSelect = GetComponent<ButtonOutputStageSelect>();
    }

	private void Start()
	{
		if (AnyRequirementsFailed())
		{
			button.SetLocked(true);
		}
	}

	private bool AnyRequirementsFailed()
	{
		// No config or the unlock-everything setting means the button is never locked.
		if (config == null) { return false; }
		if (App.ShouldUnlockEverything()) { return false; }
		
		if (stageSelect.config.difficulty == App.DifficultyMode.Normal)
		{
			// A Normal stage needs the highest Easy level to reach the config's level:
			// levelReached 10 with highestLevelEasy 9 locks it.
			if (Stats.highestLevelEasy < config.levelReached)
			{
				return true;
			}
		}
		else if (stageSelect.config.difficulty == App.DifficultyMode.Hard)
		{
			// A Hard stage checks the highest Normal level instead; any other difficulty is never
			// locked.
			if (Stats.highestLevelNormal < config.levelReached)
			{
				return true;
			}
		}

		return false;
	}
}
