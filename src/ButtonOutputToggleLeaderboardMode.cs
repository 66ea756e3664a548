/*
 * Cycles the leaderboard display mode on press and keeps the button label naming the mode the next
 * press will switch to.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using static LeaderboardDisplay;

public class ButtonOutputToggleLeaderboardMode : ButtonOutput
{
	[SerializeField]
	private Text label;

	private const string locKey_Global = "LEADERBOARD_Global_Button";
	private const string locKey_Friends = "LEADERBOARD_Friends_Button";
	private const string locKey_Personal = "LEADERBOARD_Personal_Button";

	private void Start()
	{
		SetLabel();
	}

	private void OnEnable()
	{
		SetLabel();
	}

	public override void OnButtonPress()
	{
		LeaderboardDisplay.SwitchToNextMode();
		// currentMode and DisplayScores come from the static import of LeaderboardDisplay.
		DisplayScores(currentMode);

		SetLabel();
	}

	private void SetLabel()
	{
		// The label names the next mode, not the current one, so it tells the player what a press
		// will show.
		switch (GetNextMode())
		{
			case Mode.Global:
				label.text = LocalizationManager.GetTranslation(locKey_Global);
				break;
			case Mode.Friends:
				label.text = LocalizationManager.GetTranslation(locKey_Friends);
				break;
			case Mode.Personal:
				label.text = LocalizationManager.GetTranslation(locKey_Personal);
				break;
			// An unmatched mode leaves the previous label text in place.
			default:
				break;
		}
	}
}
