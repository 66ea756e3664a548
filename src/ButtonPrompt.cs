/*
 * Sits on each menu button and handles its visuals and input. It sets the label, an optional icon
 * and a shortcut hint that switches between keyboard text and a controller sprite. A press plays a
 * sound and, unless the button is locked, goes to UIInputManager, which calls back TriggerOutput
 * to run the ButtonOutput on the same object. While the button is not selected the hint shows the
 * button's own shortcut; once selected it shows the global confirm shortcut.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonPrompt : MonoBehaviour, ISelectHandler, IDeselectHandler
{
	public string actionLabelText;
	[SerializeField]
	private Sprite icon;
	public bool locked;
	[SerializeField]
	[Tooltip("Assign a ButtonShortcutConfig to allow a single key press to skip straight to this button output, regardless of which button is selected.")]
	private ButtonShortcutConfig shortcuts;

	[Header("Shortcuts")]
	[SerializeField]
	private GameObject shortcutParent;
	[SerializeField]
	private Text shortcutLabel;
	[SerializeField]
	private GameObject shortcutLabelBackground;
	[SerializeField]
	private Image shortcutIcon;
	/// <summary>
	/// Set when a shortcut fires while another button is selected, so the next highlight keeps the
	/// default hint instead of the confirm hint.
	/// </summary>
	private bool suppressConfirmShortcutOnNextHighlight;
	private bool allowShortcuts;
	/// <summary>
	/// Hints are only drawn when a shortcut parent is assigned.
	/// </summary>
	private bool hasShortcutIcon;


	[Header("References")]
	[SerializeField]
	private Text labelText;
	public Animator cAnimator;
	private ButtonOutput buttonOutput;
	[HideInInspector]
	public Selectable cSelectable;
	[SerializeField]
	private GameObject lockedIcon;
	[SerializeField]
	private Image iconImage;

	[Header("Audio")]
	public bool suppressSoundOnNextSelect;



	/// <summary>
	/// Label size captured in Awake, so SetIcon always shrinks from the original width and repeated
	/// calls do not add up.
	/// </summary>
	private Vector2 defaultLabelSizeDelta;

	private void Awake()
	{
		buttonOutput = GetComponent<ButtonOutput>();
		cSelectable = GetComponent<Selectable>();
		if (cSelectable == null)
		{
			Debug.LogError(gameObject.name + " has no Selectable component.");
		}
		hasShortcutIcon = shortcutParent != null;
		allowShortcuts = true;
		if (labelText != null)
		{
			// Captured before InitialiseIcon, which depends on this size.
			defaultLabelSizeDelta = labelText.rectTransform.sizeDelta;
		}

		InitialiseIcon();
	}

	private void OnEnable()
	{
		// An empty actionLabelText keeps the label text set in the scene.
		if (!string.IsNullOrEmpty(actionLabelText)) { labelText.text = actionLabelText; }
		ShowDefaultShortcut();
	}

	private void InitialiseIcon()
	{
		if (icon != null)
		{
			SetIcon(icon);
		}
		else if (iconImage != null) // Remove icon entirely if no icon is required.
		{
			Destroy(iconImage.gameObject);
		}
	}
	public void SetIcon(Sprite _icon)
	{
		// The icon image takes the sprite's pixel size; for example a 200-wide label becomes 182
		// wide.
		iconImage.sprite = _icon;
		iconImage.rectTransform.sizeDelta = _icon.rect.size;

		Vector2 currentLabelSizeDelta = defaultLabelSizeDelta;
		// Width is reduced to make room for the icon.
		currentLabelSizeDelta.x -= (18f);
		labelText.rectTransform.sizeDelta = currentLabelSizeDelta;
	}

	private void ShowDefaultShortcut()
	{
		ShowShortcut(shortcuts);
	}
	private void ShowConfirmButtonShortcut()
	{
		if (suppressConfirmShortcutOnNextHighlight)
		{
			suppressConfirmShortcutOnNextHighlight = false;
			return;
		}

		ShowShortcut(UIInputManager.instance.confirmButtonShortcut);
	}
	/// <summary>
	/// Null config hides the hint; input methods other than keyboard or controller leave the child
	/// objects as they were.
	/// </summary>
	private void ShowShortcut(ButtonShortcutConfig config)
	{
		if (!allowShortcuts) { return; }
		if (!hasShortcutIcon) { return; }

		if (config == null)
		{
			SetShortcutActive(false);
			return;
		}

		SetShortcutActive(true);

		if (UIInputManager.currentInputMethod == UIInputManager.InputMethod.Keyboard)
		{
			shortcutLabel.text = config.GetShortcutLabel();
			shortcutLabel.gameObject.SetActive(true);
			shortcutLabelBackground.gameObject.SetActive(true);
			shortcutIcon.gameObject.SetActive(false);
		}
		else if (UIInputManager.currentInputMethod == UIInputManager.InputMethod.Controller)
		{
			shortcutIcon.sprite = config.GetShortcutIcon();
			shortcutLabel.gameObject.SetActive(false);
			shortcutLabelBackground.gameObject.SetActive(false);
			shortcutIcon.gameObject.SetActive(true);
		}
	}
	private void SetShortcutActive(bool active)
	{
		shortcutParent.SetActive(active);
	}

	private void Update()
	{
		if (!UIInputManager.MenuInputAllowed()) { return; }
		if (!allowShortcuts) { return; }
		if (shortcuts == null) { return; }

		if (shortcuts.ShortcutPressed())
		{
			// A shortcut can press this button while another one is selected; in that case the
			// confirm hint is held back for the next highlight.
			if (EventSystem.current.currentSelectedGameObject != gameObject)
			{
				suppressConfirmShortcutOnNextHighlight = true;
			}
			ButtonPressed();
		}
	}

	public void ButtonPressed()
	{
		cAnimator.SetTrigger("pressed");

		// Locked buttons still play the press animation but only play the invalid sound, and never
		// reach UIInputManager.
		if (locked)
		{
			CameraController.soundPlayer.PlayClipOneShot(CommonSounds.instance.menuInvalid, 1f, 0f);
			return;
		}

		CameraController.soundPlayer.PlayClipOneShot(CommonSounds.instance.menuSubmit, 1f, 0f);
		UIInputManager.instance.ButtonPromptPressed(this);
	}

	public void TriggerOutput()
	{
		// Logs an error and does nothing when the object has no ButtonOutput.
		if (buttonOutput == null) { Debug.LogError("<b>No output!</b> " + gameObject.name); return; }

		buttonOutput.OnButtonPress();

		// Automatically allow button input after pressing. Menu page changing buttons should handle this on animation end.
		if (buttonOutput.automaticallyEnableInputAfterPress)
		{
			UIInputManager.instance.SetInputAllowed(true);
		}
	}

	//Do this when the selectable UI object is selected.
	public void OnSelect(BaseEventData baseEventData)
	{
		ShowConfirmButtonShortcut();
		PlaySoundOnSelect();
	}
	//Do this when the selectable UI object is deselected
	public void OnDeselect(BaseEventData baseEventData)
	{
		ShowDefaultShortcut();
	}

	private void PlaySoundOnSelect()
	{
		// A one-shot flag, cleared on use, so that only the next select is silent.
		if (suppressSoundOnNextSelect)
		{
			suppressSoundOnNextSelect = false;
			return;
		}
		CameraController.soundPlayer.PlayClipOneShot(CommonSounds.instance.menuMove, 1f, 0f);
	}

	/// <summary>
	/// A locked button swaps its label for the lock icon.
	/// </summary>
	public void SetLocked(bool state)
	{
		locked = state;
		lockedIcon.SetActive(state);
		labelText.gameObject.SetActive(!state);
	}
}
