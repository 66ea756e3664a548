/*
 * Shows an item's stock as a number and an icon that share one colour for full, available or empty
 * stock. It also plays named Animator states for acquire, use and invalid feedback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCounterDisplay : MonoBehaviour
{
	[SerializeField]
	private Text counter;
	[SerializeField]
	private Image icon;

	[SerializeField]
	private Animator cAnimator;

	[SerializeField]
	private Color mainColour;

	public RectTransform rt;

	public const string animIdle = "Idle";
	public const string animInvalid = "Invalid";
	public const string animAcquire = "Acquire";
	public const string animUsing = "Using";

	public enum DisplayAnimation
	{
		Idle,
		Invalid,
		Acquire,
		Using
	}

	public void ShowCount(int count, bool max)
	{
		counter.text = count.ToString();
		Color newColour = GetColour(count, max);
		counter.color = newColour;
		icon.color = newColour;
	}

	private Color GetColour(int count, bool max)
	{
		// A full stock takes priority over the count; otherwise a positive count uses the main
		// colour, and zero or below turns grey-brown.
		if (max)
			return ColourManager.monoWhite;
		if (count > 0)
			return mainColour;
		else
			return ColourManager.monoGreyBrown;
	}

	public void PlayAnimation(DisplayAnimation animType)
	{
		string targetAnim = GetAnimName(animType);
		// Layer -1 with time 0 restarts the named state from its start, even if it is already
		// playing.
		cAnimator.Play(targetAnim, -1, 0.0f);
	}

	private string GetAnimName(DisplayAnimation animType)
	{
		switch (animType)
		{
			case DisplayAnimation.Acquire:
				return animAcquire;
			case DisplayAnimation.Invalid:
				return animInvalid;
			case DisplayAnimation.Using:
				return animUsing;
			case DisplayAnimation.Idle:
			default:
				return animIdle;
		}
	}
}
