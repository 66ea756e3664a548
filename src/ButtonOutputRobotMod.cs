/*
 * Drives one shop button for a single robot mod chosen by category and index: a press either buys
 * the mod or equips it. Start looks up the mod's config, then refreshes the lock icon, the
 * equipped marker and the price label. While enabled, the button listens for equip and coin events
 * so those visuals stay current. Select and pointer-enter fill the shared stats, header, hint and
 * money panels, and deselect or pointer-exit put them back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;



public class ButtonOutputRobotMod : ButtonOutput, ISelectHandler, IDeselectHandler, IPointerEnterHandler, IPointerExitHandler
{
	[Header("Change Robot Mod")]
	[SerializeField]
	private RobotMods.Category modCategory;
	[SerializeField]
	[Range(0, 4)]
	private int modIndex;

	[SerializeField]
	private Text priceText;
	[SerializeField]
	private Color priceColourAvailable = ColourManager.monoYellow;
	[SerializeField]
	private Color priceColourUnavailable = ColourManager.monoPink;
	[SerializeField]
	private Image icon;

	[SerializeField]
	private GameObject equippedIcon;

	[SerializeField]
	private Animation animationOnPurchase;

	[Header("Audio")]
	[SerializeField]
	private AudioClip jingleOnUnlock;
	[SerializeField]
	private AudioClip[] soundOnEquip;

	/// <summary>
	/// Mod config fetched in Start; the refresh methods read its price and achievement requirement.
	/// </summary>
	private PlayerModConfigBase config;
	
	private ButtonPrompt buttonPrompt;

	/// <summary>
	/// Stays false until Start has loaded config, so OnEnable (which runs before the first Start)
	/// skips a refresh that would read a null config.
	/// </summary>
	private bool started;

	private void Awake()
	{
		buttonPrompt = GetComponent<ButtonPrompt>();
	}

	private void Start()
	{
		config = RobotMods.instance.GetModConfig(modCategory, modIndex);
		UpdateAll();
		started = true;
	}

	private void OnEnable()
	{
		// Each subscription is paired with a removal in OnDisable, so a disabled button stops
		// reacting to equip and coin events.
		RobotMods.OnModEquipped += ModEquipChanged;
		Coins.OnCoinsChanged += CoinsChanged;

		if (started)
		{
			UpdateAll();
		}
	}
	private void OnDisable()
	{
		RobotMods.OnModEquipped -= ModEquipChanged;
		Coins.OnCoinsChanged -= CoinsChanged;
	}

	public override void OnButtonPress()
	{
		// A first press on a locked mod runs the purchase path, which equips it on success; later
		// presses only equip.
		if (!Unlocked())
		{
			TryUnlock();
			return;
		}

		Equip();
	}

	private void Equip()
	{
		RobotMods.instance.EquipMod(modCategory, modIndex);
		UpdateEquippedIcon();
		animationOnPurchase.Play("ModEquipped");

		// Random.Range with ints excludes the upper bound, so with 3 clips the index is 0, 1 or 2;
		// the array needs at least one clip.
		AudioClip clip = soundOnEquip[UnityEngine.Random.Range(0, soundOnEquip.Length)];
		CameraController.soundPlayer.PlayClipOneShot(clip, 1f, 0f);
	}

	private bool Unlocked()
	{
		if (App.ShouldUnlockEverything()) { return true; }

		return RobotMods.ModIsUnlocked(modCategory, modIndex);
	}

	private void TryUnlock()
	{
		// The achievement is checked before any coins are spent, so a mod still locked by an
		// achievement never costs coins.
		if (!RobotMods.AchievementRequirementMet(config))
		{
			TriedToPressButLocked();
			return;
		}
		if (!Coins.TryToSpendCoins(config.price))
		{
			TriedToPressButLocked();
			return;
		}

		// Unlock mod
		RobotMods.UnlockMod(modCategory, modIndex);
		UpdateIcon();
		UpdatePriceText();
		Equip();
		animationOnPurchase.Play("ModUnlocked");
		Jukebox.instance.PlayJingle(jingleOnUnlock);
	}

	private void TriedToPressButLocked()
	{
		CameraController.soundPlayer.PlayClipOneShot(CommonSounds.instance.menuInvalid, 1f, 0f);
	}

	private void ModEquipChanged()
	{
		UpdateEquippedIcon();
	}
	
	private void CoinsChanged()
	{
		UpdatePriceText();
	}

	private void UpdateEquippedIcon()
	{
		bool currentlyEquipped = RobotMods.instance.ModIsCurrentlyEquipped(modCategory, modIndex);
		equippedIcon.SetActive(currentlyEquipped);
	}
	private void UpdateIcon()
	{
		// The sprite counts as unlocked only when the achievement is met and the mod is owned;
		// achievement met but not bought gives GetIcon(category, false, true).
		bool unlocked = true;
		bool achievementUnlocked = RobotMods.AchievementRequirementMet(config);
		if (!achievementUnlocked)
		{
			unlocked = false;
		}
		if (!Unlocked())
		{
			unlocked = false;
		}
		icon.sprite = RobotMods.instance.GetIcon(modCategory, unlocked, achievementUnlocked);
	}

	private void UpdatePriceText()
	{
		// Owned mods hide the price entirely.
		if (Unlocked())
		{
			priceText.gameObject.SetActive(false);
			return;
		}

		// Color
		if (Coins.coins >= config.price)
		{
			priceText.color = priceColourAvailable;
		}
		else
		{
			priceText.color = priceColourUnavailable;
		}

		priceText.text = config.price.ToString();
		priceText.gameObject.SetActive(true);
	}
	
	private void UpdateAll()
	{
		UpdateIcon();
		UpdateEquippedIcon();
		UpdatePriceText();
	}
	

	void ISelectHandler.OnSelect(BaseEventData eventData)
	{
		ShowHighlightInfo();
	}
	void IDeselectHandler.OnDeselect(BaseEventData eventData)
	{
		HideHighlightInfo();
	}
	void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
	{
		ShowHighlightInfo();
	}
	void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
	{
		HideHighlightInfo();
	}

	private void ShowHighlightInfo()
	{
		switch (modCategory)
		{
			case RobotMods.Category.Battery:
				RobotModStatsDisplay.instance.DisplayStats_Battery(modIndex);
				break;
			case RobotMods.Category.Core:
				RobotModStatsDisplay.instance.DisplayStats_Core(modIndex);
				break;
			case RobotMods.Category.Aux:
				RobotModStatsDisplay.instance.DisplayStats_Aux(modIndex);
				break;
			// An unknown category logs an error and returns before the header, hint or money
			// panels are touched.
			default:
				Debug.LogError("Category undefined.");
				return;
		}

		RobotModHeader.ShowHeaderWithModName(modCategory, config);
		if (!RobotMods.AchievementRequirementMet(config))
		{
			// The requirement enum value is cast to int and used as the achievement's index.
			RobotShopUnlockHint.instance.Show
				(AchievementManager.GetAchievementConfigByIndex((int)config.achievementRequirement));
		}

		MoneyDisplay.instance.ShowPurchaseValid(config.price);
	}
	/// <summary>
	/// Undoes every panel change made by ShowHighlightInfo.
	/// </summary>
	private void HideHighlightInfo()
	{
		RobotModStatsDisplay.instance.DisplayCurrentStats();
		RobotModHeader.RevertHeader(modCategory);
		RobotShopUnlockHint.instance.Hide();
		MoneyDisplay.instance.ResetValidStatus();
	}
}
