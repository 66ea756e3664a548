/*
 * Lets a dedicated input button fire the leaderboard mode toggle directly, with the same press
 * animation and submit sound as a click.
 */
using UnityEngine;

public class LeaderboardModeShortcut : MonoBehaviour
{
	[SerializeField]
	[Tooltip("Note: the output's ")]
	private ButtonOutputToggleLeaderboardMode output;

	[SerializeField]
	private Animator cAnimator;

	private const string buttonName = "LeaderboardMode";

	private void Awake()
	{
		output.automaticallyEnableInputAfterPress = false;
	}

	private void Update()
	{
		if (App.reinput.GetButtonDown(buttonName))
		{
			cAnimator.Play("Pressed", -1, 0.0f);
			CameraController.soundPlayer.PlayClipOneShot(CommonSounds.instance.menuSubmit);
			output.OnButtonPress();
		}
	}
}
