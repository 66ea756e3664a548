/*
 * Opens the tutorial cutscene page when pressed, leaving menu input disabled after the press.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOutputStartTutorial : ButtonOutput
{
	[SerializeField]
	private Cutscene tutorialCutscene;

	private void Awake()
	{
		// With this false, ButtonPrompt.TriggerOutput does not turn input back on after the press.
		automaticallyEnableInputAfterPress = false;
	}

	public override void OnButtonPress()
	{
		MenuPageManager.instance.ChangePageToCutscene(tutorialCutscene);
	}
}
