using UnityEngine;

public class ButtonOutputChangeMenuPage : ButtonOutput
{
    private enum DataToSave
    {
        None,
        All,
        AppSettingsOnly,
        RobotModsOnly,
    }
    /// <summary>
    /// saveDataOnChange isn't read here; dataToSaveOnChange decides what is saved.
    /// </summary>
    [SerializeField] private MenuPage newMenuPage;
    [SerializeField] private bool saveDataOnChange;
    [SerializeField] private bool commitSaveDataToDisk;
    [SerializeField] private DataToSave dataToSaveOnChange;

    protected virtual void Awake() //virtual so it can be overridden by other button scripts that use this as a starting point
    {
        automaticallyEnableInputAfterPress = false; //handled by MenuPage script's OnEnable method instead
    }

    /// <summary>
    /// Saves before the page change so the data matches what was on the page being left.
    /// </summary>
    public override void OnButtonPress()
    {
        Save();

        MenuPageManager.instance.ChangePageToPage(newMenuPage);
    }

    private void Save()
    {
        switch (dataToSaveOnChange)
        {
            case DataToSave.None:
                return;

            case DataToSave.All:
                // Only this option takes commitSaveDataToDisk; the other options ignore it.
                SaveManager.SaveAllData(commitSaveDataToDisk);
                break;

            case DataToSave.AppSettingsOnly:
                SaveManager.SaveAppSettings();
                break;

            case DataToSave.RobotModsOnly:
                SaveManager.SaveRobotMods();
                break;
        }
    }
}
