using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start-up script on the persistent App object: starts App (configs, input player, save
    /// data) in its Awake, after RobotMods' Awake and before GameJoltScript's, and loads the
    /// additive background scene manager before the first scene starts.
    /// </summary>
    public class AppBoot : MonoBehaviour
    {
        [SerializeField] private AppConfig appConfig;
        [SerializeField] private DifficultyConfig[] difficultyConfigs;
        [SerializeField] private AchievementConfig[] achievementConfigs;

        private void Awake()
        {
            AchievementManager.achievementConfigs = achievementConfigs;
            App.Initialise(appConfig, difficultyConfigs);
        }
    }
}
