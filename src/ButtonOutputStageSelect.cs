/*
 * Stage selection button that fills the info panel and loads a background scene when highlighted,
 * and writes its difficulty config into static app state when highlighted or pressed, before the
 * base class changes the menu page.
 */
using UnityEngine;

/// <summary>
/// Uses static variables to pass information to the main scene on which stage was selected.
/// </summary>
public class ButtonOutputStageSelect : ButtonOutputChangeMenuPage
{
	[SerializeField]
	public DifficultyConfig config;
	[SerializeField]
	private ButtonPrompt button;
	[SerializeField]
	private LockButton buttonLock;

	private bool showingThisButtonsData;

	protected override void Awake()
	{
		// The prompt label is set to the translated stage name before base.Awake runs.
		button.actionLabelText = I2.Loc.LocalizationManager.GetTranslation(config.stageNameLocalisationKey);

		base.Awake();
	}

	public void ButtonHighlightOn()
	{
		ShowData();
	}
	public void ButtonHighlightOff()
	{
		StopShowingData();
	}

	public override void OnButtonPress()
	{
		ApplyConfig();

		// Config is applied before the page change, so the next page already sees this stage's
		// settings.
		base.OnButtonPress();
	}

	private void ShowData()
	{
		// Highlight changes are ignored while menu input is blocked.
		if (!UIInputManager.MenuInputAllowed()) { return; }

		// A locked button shows the lock requirements from LockButton's config and does not change
		// the selected stage or background.
		if (button.locked)
		{
			StageInfoPanel.instance.ShowLockedInfo(buttonLock.config);
			return;
		}

		// Highlighting alone already makes this the selected stage.
		ApplyConfig();
		SceneLoader.LoadBackground(config.backgroundSceneIndex);

		StageInfoPanel.instance.ShowInfo(config);
	}
	private void StopShowingData()
	{
		if (!UIInputManager.MenuInputAllowed()) { return; }

		StageInfoPanel.instance.ClearInfo();
	}

	private void ApplyConfig()
	{
		App.difficultyConfig = config;
		// Both the config object and its stage index are stored, in App and in AppSettings.
		AppSettings.difficulty = config.stageIndex;
	}
}
