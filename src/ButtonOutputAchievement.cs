using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Achievement icon whose selection, not its press, shows the details.
/// </summary>
public class ButtonOutputAchievement : ButtonOutput, ISelectHandler, IDeselectHandler //ISelectHandler grants an OnSelet method, so we can swap text onscreen with the text that belongs to the selected achievement icon.
{
    [Header("Achievement")]
    [SerializeField][Range(1, 24)] private int achievementIndex;

    [SerializeField] private Image icon;

    private bool unlocked; //temp var so we can load the right icon and text options
    private AchievementConfig config; //get it from the achievement manager once

    /// <summary>
    /// Re-reads unlock state every time the page is shown, so newly unlocked achievements show
    /// their icon.
    /// </summary>
    private void OnEnable()
    {
        UpdateAll();
    }

    private void GetConfigIfNull()
    {
        if (config != null)
            return;

        config = AchievementManager.GetAchievementConfigByIndex(achievementIndex);
    }

    private void UpdateAll()
    {
        GetConfigIfNull();
        unlocked = AchievementManager.unlockedAchievements[achievementIndex];

        if (unlocked == true)
            icon.sprite = config.iconUnlocked;
        else
            icon.sprite = config.iconLocked;
    }

    public override void OnButtonPress()
    {
        //UnityEngine.EventSystems will call the appropriate achievement stuff on select/deselect.
    }

    //This method is called by the event system when the icon is selected
    void ISelectHandler.OnSelect(BaseEventData eventData)
    {
        // Uses the cached config and unlocked flag from the last OnEnable.
        AchievementInfoDisplay.instance.ShowAchievementInfo(config, unlocked);
    }

    void IDeselectHandler.OnDeselect(BaseEventData eventData)
    {
        AchievementInfoDisplay.instance.Revert();
    }
}
