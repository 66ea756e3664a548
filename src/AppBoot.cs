using UnityEngine;

/// <summary>
/// The start-up script on the persistent App object: gives AchievementManager its configs, starts
/// App (configs, input player, save data) and loads the background camera and scene manager in its
/// Awake, which runs after RobotMods' Awake and before GameJoltScript's; saves when the game quits.
/// </summary>
public class AppBoot : MonoBehaviour
{
    [SerializeField] private AppConfig appConfig = null;
    [SerializeField] private DifficultyConfig[] difficultyConfigs = null;
    [SerializeField] private AchievementConfig[] achievementConfigs = null;

    private void Awake()
    {
        AchievementManager.achievementConfigs = achievementConfigs;
        App.Initialise(appConfig, difficultyConfigs);

        // The first scene's menus already show stage backgrounds.
        SceneLoader.LoadCameraScene();
        SceneLoader.LoadBackgroundSceneManager();
    }

    private void OnApplicationQuit()
    {
        SaveManager.SaveOnQuit();
    }
}
