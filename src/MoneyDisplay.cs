/*
 * Shows the coin total as a counter that steps one coin per physics step toward the real total. It
 * starts from the last value shown, so a new display picks up where the previous one stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyDisplay : MonoBehaviour
{
	public static MoneyDisplay instance;

	[SerializeField]
	private Text cText;
	[SerializeField]
	private Image background;

	private Animator cAnimator;

	//	Count
	private int currentDisplayedAmount;
	public bool preventCounting = false;

	void Awake()
	{
		instance = this;
		cAnimator = GetComponent<Animator>();

		currentDisplayedAmount = Coins.lastDisplayedCoinsInUI;
		UpdateText();
	}

	void FixedUpdate()
	{
		CountCurrentDisplay();
	}

	private void CountCurrentDisplay()
	{
		if (preventCounting)
			return;

		if (currentDisplayedAmount == Coins.coins)
		{
			return;
		}

		if (currentDisplayedAmount < Coins.coins)
		{
			// One coin per FixedUpdate: at 50 fixed steps per second, a gain of 100 coins takes
			// two seconds to count up.
			currentDisplayedAmount++;
		}
		else if (currentDisplayedAmount > Coins.coins)
		{
			currentDisplayedAmount--;
		}

		UpdateText();
	}

	private void UpdateText()
	{
		cText.text = EggTools.EggHelper.DisplayLargeNumberWithCommas(currentDisplayedAmount);
		Coins.lastDisplayedCoinsInUI = currentDisplayedAmount;
	}

	public void ShowPurchaseValid(int value)
	{
		// A price equal to the balance counts as affordable.
		if (Coins.coins >= value)
		{
			background.color = ColourManager.monoYellow;
		}
		else
		{
			background.color = ColourManager.monoPink;
		}
	}

	public void ResetValidStatus()
	{
		background.color = ColourManager.monoYellow;
	}

	public void TriedPurchaseButNotEnoughCoins()
	{
		cAnimator.Play("Money_NotEnough");
	}
}
