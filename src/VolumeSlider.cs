/*
 * Binds a UI slider to one volume channel of VolumeLevels. Start loads the stored level into the
 * slider. ValueChanged writes the slider value to the matching channel and can play a test clip.
 * SetSliderSelected tints the handle white when selected and grey-beige otherwise, and Awake
 * starts it unselected.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeSlider : MonoBehaviour
{
    [SerializeField] private bool playSoundOnChange = true;
    [SerializeField] private VolumeLevels.VolumeType volumeType = VolumeLevels.VolumeType.Master;
    [SerializeField] private Slider slider = null;
    [Tooltip("Plays a sound when the value changes to test audio levels. Leave empty for none.")]
    [SerializeField] private AudioClip soundOnValueChange = null;
    [SerializeField] private Image sliderHandle = null;

    void Awake()
    {
        SetSliderSelected(false);
    }

    void Start()
    {
        slider.value = VolumeLevels.instance.GetVolumeLevel(volumeType);
    }

    public void ValueChanged()
    {
        float value = slider.value;

        switch (volumeType)
        {
            case VolumeLevels.VolumeType.Master:
                VolumeLevels.instance.SetMasterVolume(value);
                break;

            case VolumeLevels.VolumeType.Music:
                VolumeLevels.instance.SetMusicVolume(value);
                break;

            case VolumeLevels.VolumeType.Sounds:
                VolumeLevels.instance.SetSoundVolume(value);
                break;

            // Any other volume type changes nothing but can still play the test clip.
            default:
                break;
        }

        // The test clip plays only when the flag is set and a clip is assigned.
        if (playSoundOnChange && soundOnValueChange != null)
        {
            CameraController.soundPlayer.PlayClip(soundOnValueChange);
        }
    }

    public void SetSliderSelected(bool selected)
    {
        sliderHandle.color = selected ? ColourManager.monoWhite : ColourManager.monoGreyBeige;
    }
}
