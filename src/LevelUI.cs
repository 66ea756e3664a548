using UnityEngine;
using UnityEngine.UI;

public class LevelUI : EggTools.EggTimer
{
	public static LevelUI instance;

	[Header("Level Title")]
	[SerializeField]
	private Text levelTitleText;
	[SerializeField]
	private GameObject levelTitleParent;
	
	/// <summary>
	/// Set by ShowLevelTitle and cleared by ShowWaveCleared, so the corner wave label reappears
	/// only after a wave title, never after a cleared message.
	/// </summary>
	private bool showCurrentLevelOnNextTitleHide;

	[Header("Audio")]
	[SerializeField]
	private AudioClip grappledEnoughJingle;

	[Header("Level Progress")]
	[SerializeField]
	private Text currentLevel;
	[SerializeField]
	private Text nextLevel;

	[SerializeField]
	private GameObject waveCompleteTick;

	//	Strings:
	private const string currentLevel_LocKey = "GAME_UI_WaveWithNumber";
	private string currentLevelString;
	private const string waveClearedString_LocKey = "GAME_UI_WaveCleared";
	private string waveClearedString;
	private const string nextLevelDivider = ": ";
	private const string waveNumberToken = "##";

	//	Rainbow:
	[SerializeField]
	private Image progressBarKilled;
	private RainbowImage progressBarKilledRainbow;
	[SerializeField]
	private Image progressBarGrappled;
	private RainbowImage progressBarGrappledRainbow;

	[SerializeField]
	private RectTransform progressIconKilled;
	[SerializeField]
	private RectTransform progressIconGrappled;

	private bool isJapanese;

	void Awake()
	{
		instance = this;

		isJapanese = ReplaceJapaneseNumbers.IsJapanese();

		progressBarGrappledRainbow = progressBarGrappled.GetComponent<RainbowImage>();
		progressBarKilledRainbow = progressBarKilled.GetComponent<RainbowImage>();

		currentLevelString = I2.Loc.LocalizationManager.GetTranslation(currentLevel_LocKey);
		waveClearedString = I2.Loc.LocalizationManager.GetTranslation(waveClearedString_LocKey);
		// Runs after the flag's default false, so the corner label stays hidden until the first
		// title hides.
		HideLevelTitle();
		currentLevel.gameObject.SetActive(false);
		waveCompleteTick.SetActive(false);
	}

	public void ShowLevelTitle(int level)
	{
		// Restarts the timer on each title, so a new title gets its full display time.
		// EggTimerTick hides it when the timer fires.
		ResetTimer();

		string translated = GetLevelAsString(currentLevelString, level);	
		levelTitleText.text = translated.ToUpper();

		currentLevel.text = translated;
		// The corner label gets its text now but stays hidden until HideLevelTitle runs.
		currentLevel.gameObject.SetActive(false);
		levelTitleParent.SetActive(true);

		showCurrentLevelOnNextTitleHide = true;
	}

	public void ShowWaveCleared(int level)
	{
		ResetTimer();

		string translated = GetLevelAsString(waveClearedString, level);
		levelTitleText.text = translated.ToUpper();
		currentLevel.gameObject.SetActive(false);
		levelTitleParent.SetActive(true);

		showCurrentLevelOnNextTitleHide = false;
	}

	private string GetLevelAsString(string originalString, int level)
	{
		// Replaces every "##" with the number. For example, "Wave ##" with 7 gives "Wave 7".
		string levelTitle = originalString.Replace(waveNumberToken, level.ToString());
		//	Convert any half-width digits to full-width (if it's Japanese).
		if (isJapanese)
		{
			Debug.Log("JP...");
			levelTitle = ReplaceJapaneseNumbers.ReplaceHalfWidthCharacters(levelTitle);
			Debug.Log(levelTitle);
		}
		return levelTitle;
	}

	public void ShowKillsToNextLevel()
	{
		int currentKills = LevelProgression.instance.GetKillsTowardsTarget();
		int target = LevelProgression.instance.GetCurrentLevelKillTarget();
		int difference = target - currentKills;
		// Overshooting the target shows 0 rather than a negative count.
		if (difference < 0)
		{
			difference = 0;
		}
		nextLevel.text = difference.ToString();
		
		// With 30 kills of a 40 target the label reads 10 and the bar's anchorMax.x is 0.75.
		float gaugeFill = GetGaugeFill(currentKills, target);
		Vector2 newMax = new Vector2(gaugeFill, progressBarKilled.rectTransform.anchorMax.y);
		progressBarKilled.rectTransform.anchorMax = newMax;
	}

	//	The grappled gauge's purpose is to show how far you are from the current level's (absolute) grapple limit.
	//	Importantly, that means that it's possible for the squid to NOT start off empty - some of the grappled amount
	//	will have carried over from the previous level, if you were quick enough to grapple any immediately after the level triggered.
	public bool ShowGrappledToNextLevel()
	{
		// Adds the current grapple chain to kills, so this bar runs ahead of the killed bar while
		// a chain is held.
		float currentKills = Player.instance.cGrapple.GetChainLength() + LevelProgression.instance.GetKillsTowardsTarget();
		float target = LevelProgression.instance.GetCurrentLevelKillTarget();

		float gaugeFill = GetGaugeFill(currentKills, target);
		Vector2 newMax = new Vector2(gaugeFill, progressBarGrappled.rectTransform.anchorMax.y);
		progressBarGrappled.rectTransform.anchorMax = newMax;

		SetGrappledIconActive(Player.instance.cGrapple.grappleActive);

		//	Show the wave completion indicators only when the player has reached the necessary grapple limit:
		bool grappledEnough = LevelProgression.instance.PlayerHasGrappledEnoughToCompleteLevel();

		//	Yay for Rainbows
		progressBarGrappledRainbow.enabled = grappledEnough;
		progressBarKilledRainbow.enabled = grappledEnough;

		// Returns true only on the call where the tick first turns on, so the jingle plays once
		// per crossing. It can fire again if grappledEnough drops and rises.
		if (grappledEnough && !waveCompleteTick.activeSelf)
		{
			Jukebox.instance.PlayJingle(grappledEnoughJingle);
			waveCompleteTick.SetActive(true);
			return true;	//	I need to know if this should happen when this function returns in the LevelProgression system!
		}
		else
		{
			if (!grappledEnough)
				waveCompleteTick.SetActive(false);
			return false;
		}
	}

	public void SetGrappledIconActive(bool active)
	{
		progressIconGrappled.gameObject.SetActive(active);
	}

	private float GetGaugeFill(float current, float max)
	{
		// Clamps to 0..1, so overshoot fills the bar and never extends it.
		return Mathf.Clamp(current / max, 0.0f, 1.0f);
	}

	protected override void EggTimerTick()
	{
		HideLevelTitle();
	}

	public void HideLevelTitle()
	{
		levelTitleParent.SetActive(false);
		if (showCurrentLevelOnNextTitleHide)
		{
			currentLevel.gameObject.SetActive(true);
			showCurrentLevelOnNextTitleHide = false;
		}
	}
}
