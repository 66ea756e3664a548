using UnityEngine;

/// <summary>
/// Uses static variables to pass information to the main scene on which stage was selected.
/// </summary>
public class StageSelectButton : MonoBehaviour
{
	[SerializeField]
	private DifficultyConfig config;
	public bool debugLockStages;

	/// <summary>
	/// Sets locked directly without SetLocked, so the lock icon and label stay as they are.
	/// </summary>
	private void Start()
	{
		if (debugLockStages && config.difficulty != App.DifficultyMode.Normal)
		{
			GetComponent<ButtonPrompt>().locked = true;
		}
	}

	public void ButtonHighlightOn()
	{
		SceneLoader.LoadBackground(config.backgroundSceneIndex);
		StageInfoPanel.instance.ShowInfo(config);
	}
	public void ButtonHighlightOff()
	{
		StageInfoPanel.instance.ClearInfo();
	}

	/// <summary>
	/// Only the config is applied; AppSettings.difficulty is left unchanged.
	/// </summary>
	public void ApplyConfig()
	{
		App.difficultyConfig = config;
	}
}
