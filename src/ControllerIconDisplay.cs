/*
 * Shows the icon for one control function in the current controller style on this object's Image,
 * refreshing on enable and/or start as configured.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerIconDisplay : MonoBehaviour
{
	public ControllerIcons.ControlFunction function;

	[SerializeField]
	private bool refreshOnEnable = true;
	[SerializeField]
	private bool refreshOnStart = true;

	[SerializeField]
	private float iconScale = 1f;

	private RectTransform cRectTransform;
	private Image cImage;

	private void Awake()
	{
		cRectTransform = GetComponent<RectTransform>();
		cImage = GetComponent<Image>();
	}

	private void OnEnable()
	{
		if (refreshOnEnable)
		{
			Refresh();
		}
	}
	private void Start()
	{
		if (refreshOnStart)
		{
			Refresh();
		}
	}

	public void Refresh()
	{
		Sprite icon = ControllerIcons.instance.GetIconByFunction(function);
		// No sprite for this style hides the image rather than showing a stale one.
		if (icon == null)
		{
			cImage.enabled = false;
			return;
		}

		cImage.enabled = true;
		cImage.sprite = icon;
		// Size is the sprite rect times iconScale: a 32x32 sprite at scale 1.5 becomes 48x48.
		Vector2 sizeDelta = new Vector2(icon.rect.width * iconScale, icon.rect.height * iconScale);
		cImage.rectTransform.sizeDelta = sizeDelta;
	}
}
