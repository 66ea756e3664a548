/*
 * Waits for a button press on a standalone screen. Submit, Grapple or Shield loads the gameplay
 * scene, and Cancel returns to the title or quits, depending on the setting.
 */
using UnityEngine;

public class LoadSceneOnPress : MonoBehaviour
{
	[SerializeField]
	private OnCancelAction onCancel;
	private enum OnCancelAction
	{
		TitleScreen,
		QuitApp
	}

	[SerializeField]
	private bool fadeToBlack;

	void Update()
	{
		if (Input.GetButtonDown("Submit")
			|| Input.GetButtonDown("Grapple")
			|| Input.GetButtonDown("Shield"))
		{
			SceneLoader.LoadScene("Gameplay", true, true, fadeToBlack);
		}
		else if (Input.GetButtonDown("Cancel"))
		{
			// Cancel is only checked on frames where none of the start buttons was pressed.
			switch (onCancel)
			{
				case OnCancelAction.TitleScreen:
					SceneLoader.LoadScene("Title", true, true, fadeToBlack);
					break;
				case OnCancelAction.QuitApp:
					Debug.Log("<b>Quit app.</b>");
					Application.Quit();
					break;
			}
		}
	}
}
