/*
 * Runs the in-game HUD as a singleton. Awake publishes the instance. Start hides the multiplier,
 * pause overlay, power-up text, bonus text and game-over screen, then caches strings that depend
 * on the language. Gameplay code calls the Show methods to update single widgets, and GameOver
 * replaces the gameplay group with the game-over screen. Score popups are taken from a pool,
 * placed over a world position, and kept in a list that Update moves and despawns when their time
 * ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
	public static HUD instance;

	[Header("Gameplay")]
	[SerializeField]
	private GameObject gameplayGroup;
	[SerializeField]
	private Text fullWaveBonusPopupText;
	public ItemCounterDisplay shieldStockDisplay;
	public ItemCounterDisplay nukeStockDisplay;

	[Header("Power-ups")]
	[SerializeField]
	private Text powerupText;
	[SerializeField]
	private string powerupSuffixDefault = "+";
	[SerializeField]
	private string powerupSuffixJapanese = "↑↑";
	private string powerupSuffix;

	[Header("Multiplier")]
	[SerializeField]
	private GameObject multiplierGroup;
	[SerializeField]
	private GameObject multiplierCapGroup;
	[SerializeField]
	private Text multiplier;
	[SerializeField]
	private Animation multiplierAnimation;
	[SerializeField]
	private RainbowBase[] multiplierRainbows;

	[Header("Pause")]
	[SerializeField]
	private GameObject pauseOverlay;
	public MenuPage pauseMenuPage;
	[SerializeField]
	private Text pauseHeader;

	[Header("Popups")]
	public GameObject newStageUnlockedPopup;
	[SerializeField]
	private RectTransform scorePopupRect;
	[SerializeField]
	private ScorePopup scorePopupPrefab;
	/// <summary>
	/// Fraction of each popup's display duration spent rising: with a 1.5 s duration and 0.333, it
	/// rises for about 0.5 s and then holds still until 1.5 s.
	/// </summary>
	[SerializeField]
	[Range(0.0f, 1.0f)]
	private float scorePopupRiseTime = 0.333f;

	//	Strings:
	private const string fullWaveBonus_LocKey = "GAME_UI_FullWaveBonus";
	private string fullWaveBonusString;

	private List<ScorePopup> scorePopups = new List<ScorePopup>();

	void Awake()
	{
		instance = this;
		gameplayGroup.SetActive(true);
		newStageUnlockedPopup.SetActive(false);
	}

	void Start()
	{
		// This needs GameOverUI to have set its instance in its own Awake, which Unity runs before
		// any Start.
		GameOverUI.instance.Hide();
		multiplierGroup.SetActive(false);
		multiplierCapGroup.SetActive(false);
		SetMultiplierRainbowsActive(false);
		SetPauseOverlayVisible(false);
		powerupText.gameObject.SetActive(false);
		fullWaveBonusPopupText.gameObject.SetActive(false);

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Japanese")
		{
			powerupSuffix = powerupSuffixJapanese;
		}
		else
		{
			powerupSuffix = powerupSuffixDefault;
		}

		// The trailing newline puts the bonus number on the line below the translated label.
		fullWaveBonusString = I2.Loc.LocalizationManager.GetTranslation(fullWaveBonus_LocKey) + "\n";
	}

	public void SetPauseOverlayVisible(bool visible)
	{
		pauseOverlay.SetActive(visible);
	}

	public void SetPauseHeader(string newText)
	{
		pauseHeader.text = newText;
	}

	public void ShowMultiplier(int value)
	{
		// A multiplier of zero hides the whole group instead of showing x0.
		if (value == 0)
		{
			multiplierGroup.SetActive(false);
			return;
		}
		multiplier.text = "x" + value.ToString();

		multiplierGroup.SetActive(true);

		multiplierAnimation.Play();
	}

	private void SetMultiplierRainbowsActive(bool newState)
	{
		for (int i = 0; i < multiplierRainbows.Length; i++)
		{
			multiplierRainbows[i].enabled = newState;
		}
	}

	private float GetMultiplierGaugeFill(int multiplier)
	{
		float fMul = multiplier;
		float fLvl = LevelProgression.GetLevelFriendly();
		return Mathf.Clamp((fMul / fLvl), 0.0f, 1.0f);
	}

	public void GameOver(bool newHighScore)
	{
		gameplayGroup.SetActive(false);
		GameOverUI.instance.Show(newHighScore);
	}

	public void ShowScorePopup(int points, int multiplier, Vector3 worldPos)
	{
		// The world position becomes screen pixels and then a local point in scorePopupRect; null
		// is passed as the camera, as Unity uses for screen-space overlay canvases.
		Vector2 screenPos = CameraController.mainCamera.WorldToScreenPoint(worldPos);
		Vector2 uiPos = new Vector2();
		RectTransformUtility.ScreenPointToLocalPointInRectangle(scorePopupRect, screenPos, null, out uiPos);

		//	These are pooled because spawning lots of prefabs is a minor bottleneck.
		PoolableScorePopup newPopupObject = PoolManager.instance.SpawnPoolable(Poolable.ObjectType.ScorePopup, uiPos) as PoolableScorePopup;
		newPopupObject.scorePopup.Initialise(points, multiplier, uiPos);

		scorePopups.Add(newPopupObject.scorePopup);
	}

	public void ShowPowerupText(string text)
	{
		powerupText.text = I2.Loc.LocalizationManager.GetTranslation(text) + powerupSuffix;
		powerupText.gameObject.SetActive(true);
	}

	public void ShowFullWaveBonusText(int bonusPoints)
	{
		fullWaveBonusPopupText.text = fullWaveBonusString + bonusPoints.ToString();
		fullWaveBonusPopupText.gameObject.SetActive(true);
	}

	void Update()
	{
		for (int i = 0; i < scorePopups.Count; i++)
		{
			ScorePopup popup = scorePopups[i];
			// Rising phase: until the rise fraction of the duration has passed, the popup moves up
			// by riseSpeed per second.
			if (Time.time < popup.appearTime + (popup.displayDuration * scorePopupRiseTime))
			{
				Vector2 updatedPos = popup.rectTransform.anchoredPosition;
				updatedPos.y += popup.riseSpeed * Time.deltaTime;
				popup.rectTransform.anchoredPosition = updatedPos;
			}
			else if (Time.time >= popup.appearTime + popup.displayDuration)
			{
				// Between the end of the rise and the end of the duration the popup stays still;
				// at the end it goes back to the pool.
				popup.Despawn();
				scorePopups.RemoveAt(i);
				// Stepping the index back means the element that shifted into slot i is not
				// skipped.
				i--;
			}
		}
	}

	public void HideAll()
	{
		this.gameObject.SetActive(false);
	}
}
