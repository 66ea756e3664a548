/*
 * Sets GameObjects active or inactive on press from three inspector lists, and can then hide this
 * button and move the UI selection elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOutputToggleGameobjects : ButtonOutput
{
	[SerializeField]
	private bool automaticallyEnableInputAfterPressSetting = true;

	[Header("Object Lists")]
	[SerializeField]
	private GameObject[] objectsToToggle;
	[SerializeField]
	private GameObject[] objectsToEnable;
	[SerializeField]
	private GameObject[] objectsToDisable;

	[Header("Disable Self")]
	[SerializeField]
	private bool disableSelfWhenDone;
	[SerializeField]
	private Selectable selectionOnSelfDisable;
	
	private void Awake()
	{
		// Copies the inspector setting into the base flag that ButtonPrompt reads after a press.
		automaticallyEnableInputAfterPress = automaticallyEnableInputAfterPressSetting;
	}

	public override void OnButtonPress()
	{
		// The lists run in order (toggle, then enable, then disable), so an object in both the
		// toggle and disable lists ends inactive.
		for (int i = 0; i < objectsToToggle.Length; i++)
		{
			objectsToToggle[i].SetActive(!objectsToToggle[i].activeSelf);
		}

		for (int i = 0; i < objectsToEnable.Length; i++)
		{
			objectsToEnable[i].SetActive(true);
		}

		for (int i = 0; i < objectsToDisable.Length; i++)
		{
			objectsToDisable[i].SetActive(false);
		}

		// Selection moves to the given Selectable, so focus does not stay on the button that was
		// just hidden.
		if (disableSelfWhenDone)
		{
			gameObject.SetActive(false);
			UIInputManager.instance.ChangeSelection(selectionOnSelfDisable);
		}
	}

}
