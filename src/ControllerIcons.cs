/*
 * Static singleton that picks control icons for the current controller style: by function through
 * one ButtonIconConfig per style, or by key through a fixed joystick-button table.
 */
using UnityEngine;

public class ControllerIcons : MonoBehaviour
{
	public static ControllerIcons instance;

	public Sprite error;
	
	
	// Config
	[Header("Configs")]
	public ButtonIconConfig configKeyboardAndMouse;
	public ButtonIconConfig configKeyboardOnly;
	public ButtonIconConfig configXbox;
	public ButtonIconConfig configPlayStation;
	public ButtonIconConfig configNintendoSwitch;
	public ButtonIconConfig configNintendoSwitch2;



	[Header("Xbox")]
	public Sprite xboxLeftStick;
	public Sprite xboxA;
	public Sprite xboxB;
	public Sprite xboxX;
	public Sprite xboxY;
	public Sprite xboxStart;
	public Sprite xboxBack;

	[Header("Switch Controller Styles")]
	public Sprite nxIconHandheld;
	public Sprite nxIconDual;
	public Sprite nxIconFullKey;
	public Sprite nxIconJoyLeft;
	public Sprite nxIconJoyRight;



	private void Awake()
	{
		// Set in Awake, so other scripts should use instance from Start onwards.
		instance = this;
	}

	public Sprite GetIconByKey(KeyCode key)
	{
		// Get the currently displayed controller.
		AppSettings.ControllerStyle style = AppSettings.GetCurrentControlIconStyle();
		// Only the Xbox style uses GetXboxIcon; every other style goes through
		// GetKeyboardWASDIcon.
		if (style == AppSettings.ControllerStyle.Xbox)
		{
			return GetXboxIcon(key);
		}

		return GetKeyboardWASDIcon(key);
	}
	public Sprite GetIconByFunction(ControlFunction function)
	{
		AppSettings.ControllerStyle style = AppSettings.GetCurrentControlIconStyle();
		ButtonIconConfig config;

		switch (style)
		{
			case AppSettings.ControllerStyle.KeyboardOnly:
				config = configKeyboardOnly;
				break;
			case AppSettings.ControllerStyle.KeyboardAndMouse:
				config = configKeyboardAndMouse;
				break;
			case AppSettings.ControllerStyle.Xbox:
				config = configXbox;
				break;
			case AppSettings.ControllerStyle.PlayStation:
				config = configPlayStation;
				break;
			case AppSettings.ControllerStyle.NintendoSwitch_Directions:
				config = configNintendoSwitch;
				break;
			case AppSettings.ControllerStyle.NintendoSwitch_Labels:
				config = configNintendoSwitch2;
				break;
			// Styles without their own config fall back to keyboard and mouse.
			default:
				config = configKeyboardAndMouse;
				break;
		}

		// Get the sprite defined by the config for the function.
		return config.GetIconByFunction(function);
	}

	// For now, I think it's fine to have WASD be a fallback for xbox. 
	public Sprite GetKeyboardWASDIcon(KeyCode key)
	{
		// Joystick buttons 0 to 3, 6 and 7 map to Xbox sprites; any other key returns the error
		// sprite.
		switch (key)
		{
			case KeyCode.JoystickButton0: // A
				return xboxA;
			case KeyCode.JoystickButton1: // B
				return xboxB;
			case KeyCode.JoystickButton2: // X
				return xboxX;
			case KeyCode.JoystickButton3: // Y
				return xboxY;
			case KeyCode.JoystickButton7: // Start
				return xboxStart;
			case KeyCode.JoystickButton6: // Back
				return xboxBack;
			default:
				return error;
		}
	}

	public Sprite GetXboxIcon(KeyCode key)
	{
		switch (key)
		{
			case KeyCode.JoystickButton0:
				return xboxA;
			case KeyCode.JoystickButton1:
				return xboxB;
			case KeyCode.JoystickButton2:
				return xboxX;
			case KeyCode.JoystickButton3:
				return xboxY;
			case KeyCode.JoystickButton7:
				return xboxStart;
			case KeyCode.JoystickButton6:
				return xboxBack;
			default:
				return error;
		}
	}
	

	/// <summary>
	/// NONE comes first, so it has value 0 and is the default for an unset field.
	/// </summary>
	public enum ControlFunction
	{
		NONE,
		Move,
		Grab,
		Dash,
		EMP,
		Nuke,
		Submit,
		Cancel,
		OptionsMenu1,
		OptionsMenu2,
		LeaderboardMode
	}
}
