/*
 * Resumes play by hiding the current menu page and then calling the pause manager's resume.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOutputUnpause : ButtonOutput
{
	public override void OnButtonPress()
	{
		MenuPageManager.instance.HideCurrentPage();
		GamePause.instance.ResumeGame();
	}
}
