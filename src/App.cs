using UnityEngine;

/// <summary>
/// App-wide state shared by every scene: the configs, the input player and a few flags. AppBoot, on
/// the persistent App object, calls Initialise once at boot, before anything reads appConfig.
/// </summary>
public static class App
{
    public static Rewired.Player reinput;
    public static AppConfig appConfig;
    public static DifficultyConfig difficultyConfig;
    public static DifficultyConfig[] difficultyConfigs;

    public static TitleScreen.FrontEndPages frontEndMenuOverride;
    public static bool halloween;
    public static bool seenGameJoltPrompt;
    public static bool reviewedGame;

    // A developer switch only: it is compiled in, so no player setting can turn it on.
    private const bool debugUnlockEverything = false;

    public enum DifficultyMode
    {
        Easy,
        Normal,
        Hard
    }

    /// <summary>
    /// The configs are indexed by DifficultyConfig.stageIndex. Loading needs RobotMods.instance to
    /// have run Awake already, and GameJoltScript.Awake needs this to have run first.
    /// </summary>
    public static void Initialise(AppConfig config, DifficultyConfig[] configs)
    {
        appConfig = config;
        difficultyConfigs = configs;
        halloween = config.halloweenBuild;
        reinput = Rewired.ReInput.players.GetPlayer(0);

        Debug.Log("App started: " + config.platform + " build " + config.buildVersionFriendly);
        SaveManager.Initialise();
    }

    /// <summary>
    /// An index outside the list falls back to the first config, e.g. a save from a build with
    /// more stages.
    /// </summary>
    public static DifficultyConfig GetDifficultyConfigFromIndex(int index)
    {
        if (index < 0 || index >= difficultyConfigs.Length)
        {
            Debug.LogWarning("No difficulty config with index " + index + ".");
            return difficultyConfigs[0];
        }

        return difficultyConfigs[index];
    }

    public static bool ShouldUnlockEverything()
    {
        return debugUnlockEverything;
    }

    public static bool PlatformIsSteam()
    {
        return appConfig.platform == AppConfig.Platform.Steam;
    }

    public static bool PlatformUsesGameJolt()
    {
        return appConfig.platform == AppConfig.Platform.GameJolt;
    }

    public static void QuitApp()
    {
        SaveManager.SaveOnQuit();
        Application.Quit();
    }
}
