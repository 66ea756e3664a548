/*
 * Persists game progress and settings through an ES3 file cache stored in the persistent data
 * path. Initialise may run once: it builds the settings, reads the file into the cache, and copies
 * every stored value into the static fields of the game's systems, using a default for each
 * missing key. Saving works the other way. Values go into the in-memory cache, and only a sync
 * writes that cache to the file, so callers choose between cache-only saves and disk commits.
 * Loading needs RobotMods.instance to exist with its unlock arrays already allocated.
 */
using UnityEngine;

public static class SaveManager
{
    private static bool initialised;

    /// <summary>
    /// Both are created during Initialise. Every Save and Load here goes through cache, so they
    /// throw if called before it exists.
    /// </summary>
    public static ES3Settings settings;
    public static ES3File cache;
    /// <summary>
    /// The build version read from the save at load time. It decides whether the save is too old to
    /// keep and whether a newer version should be stamped on the next save.
    /// </summary>
    private static int latestSavedBuildVersion;

    public const string keyDifficulty = "difficulty";
    private const string keyLastBuildVersion = "lastBuildVersion";
    private const string keyHighScoreEasy = "highScoreEasy";
    private const string keyHighScoreNormal = "highScoreNormal";
    private const string keyHighScoreHard = "highScoreHard";
    private const string keyCoins = "coins";
    private const string keyModCore = "modCore";
    private const string keyModBattery = "modBattery";
    private const string keyModGrapple = "modGrapple";
    private const string keyModUnlockCore = "modUnlockCore";
    private const string keyModUnlockBattery = "modUnlockBattery";
    private const string keyModUnlockAux = "modUnlockAux";
    private const string keyStageUnlocked = "stageUnlocked";
    private const string keyStats_ghostsDestroyed = "stats_ghostsDestroyed";
    private const string keyStats_ghostsStunned = "stats_ghostsStunned";
    private const string keyStats_bulletsAbsorbed = "stats_bulletsAbsorbed";
    private const string keyStats_coinsCollected = "stats_coinsCollected";
    private const string keyStats_HighestLevelEasy = "stats_highestLevelEasy";
    private const string keyStats_HighestLevelNormal = "stats_highestLevelNormal";
    private const string keyStats_HighestLevelHard = "stats_highestLevelHard";
    private const string keyAchievementUnlocked = "achievementUnlocked";
    private const string keyVolumeMaster = "volumeMaster";
    private const string keyVolumeSound = "volumeSFX";
    private const string keyVolumeMusic = "volumeMusic";
    private const string keyControlIconStyle = "controlIconStyle";
    private const string keyCursorBehaviour = "cursorBehaviour";
    private const string keySeenGameJoltPrompt = "seenGameJoltPrompt";
    private const string keyReviewedGame = "reviewedGame";
    private const string keyLanguage = "I2Language";

    /// <summary>
    /// Order matters here: settings must exist before the cache is built from them, and the
    /// initialised flag is set only after loading has finished.
    /// </summary>
    public static void Initialise()
    {
        if (initialised)
        {
            Debug.LogError("Tried to initialise SaveManager when it was already initialised.");
            return;
        }

        InitialiseSettings();
        InitialiseSteamCloudSavePath();
        LoadAllData(forceReloadCacheFromDisk: true);

        initialised = true;
    }

    private static void InitialiseSettings()
    {
        settings = new ES3Settings();
        settings.location = ES3.Location.File;
        settings.directory = ES3.Directory.PersistentDataPath;
    }

    private static void InitialiseSteamCloudSavePath()
    {
    }

    public static void LoadAllData(bool forceReloadCacheFromDisk)
    {
        if(forceReloadCacheFromDisk)
        {
            ReadCacheFromDisk();
        }

        // A value of 0 means no version was ever stored, so a brand-new save is never treated as
        // outdated.
        latestSavedBuildVersion = cache.Load(keyLastBuildVersion, 0);

        // For example, with a minimum of 5, a save stamped 3 is wiped, while 0 or 5 is kept. After
        // deletion the cache is empty, so every load below falls back to its default.
        if(latestSavedBuildVersion > 0 && latestSavedBuildVersion < App.appConfig.deleteSaveIfEarlierThanVersion)
        {
            DeleteAllData();
        }

        AppSettings.difficulty = cache.Load(keyDifficulty, 0);
        // The difficulty config is derived from the loaded index immediately, so later code sees a
        // config that matches the setting.
        App.difficultyConfig = App.GetDifficultyConfigFromIndex(AppSettings.difficulty);

        HighScore.highScoreEasy = cache.Load(keyHighScoreEasy, 0);
        HighScore.highScoreNormal = cache.Load(keyHighScoreNormal, 0);
        HighScore.highScoreHard = cache.Load(keyHighScoreHard, 0);

        Coins.coins = cache.Load(keyCoins, 0);
        RobotMods.currentCoreIndex = cache.Load(keyModCore, 0);
        RobotMods.currentBatteryIndex = cache.Load(keyModBattery, 0);
        RobotMods.currentAuxIndex = cache.Load(keyModGrapple, 0);
        
        // Unlock keys are the prefix followed by the index, such as modUnlockCore2. A mod with no
        // stored key takes its unlockedAutomatically value. Keys follow list position, so
        // reordering a mod list changes which saved flag each mod receives.
        for (int i = 0; i < RobotMods.instance.coreMods.Length; i++)
        {
            RobotMods.instance.unlockedMods_Core[i] = cache.Load(keyModUnlockCore + i, RobotMods.instance.coreMods[i].unlockedAutomatically);
        }
        for (int i = 0; i < RobotMods.instance.batteryMods.Length; i++)
        {
            RobotMods.instance.unlockedMods_Battery[i] = cache.Load(keyModUnlockBattery + i, RobotMods.instance.batteryMods[i].unlockedAutomatically);
        }
        for (int i = 0; i < RobotMods.instance.auxMods.Length; i++)
        {
            RobotMods.instance.unlockedMods_Aux[i] = cache.Load(keyModUnlockAux + i, RobotMods.instance.auxMods[i].unlockedAutomatically);
        }

        StageUnlocks.stageUnlocked = cache.Load(keyStageUnlocked, 0);

        Stats.ghostsDestroyed = cache.Load(keyStats_ghostsDestroyed, 0);
        Stats.ghostsStunned = cache.Load(keyStats_ghostsStunned, 0);
        Stats.bulletsAbsorbed = cache.Load(keyStats_bulletsAbsorbed, 0);
        Stats.coinsCollected = cache.Load(keyStats_coinsCollected, 0);
        Stats.highestLevelEasy = cache.Load(keyStats_HighestLevelEasy, 0);
        Stats.highestLevelNormal = cache.Load(keyStats_HighestLevelNormal, 0);
        Stats.highestLevelHard = cache.Load(keyStats_HighestLevelHard, 0);

        // There is one key per achievement index, and the count comes from the array's current
        // length.
        for (int i = 0; i < AchievementManager.unlockedAchievements.Length; i++)
        {
            AchievementManager.unlockedAchievements[i] = cache.Load(keyAchievementUnlocked + i, false);
        }

        AppSettings.volumeMaster = cache.Load(keyVolumeMaster, 1f);
        AppSettings.volumeSound = cache.Load(keyVolumeSound, 1f);
        AppSettings.volumeMusic = cache.Load(keyVolumeMusic, 1f);
        // Stored as an int rather than as the enum. The default is the int value of
        // DefaultIfNotLocked.
        AppSettings.cursorHideBehaviour = cache.Load(keyCursorBehaviour, (int)AppSettings.CursorHideBehaviour.DefaultIfNotLocked);
        AppSettings.controllerStyle = cache.Load(keyControlIconStyle, AppSettings.GetDefaultControllerStyle());

        App.seenGameJoltPrompt = cache.Load(keySeenGameJoltPrompt, false);

        App.reviewedGame = cache.Load(keyReviewedGame, false);

        // If the stored language is empty or unknown to the localization manager, the current
        // language stays as it is.
        string language = cache.Load(keyLanguage, "");
        if (I2.Loc.LocalizationManager.HasLanguage(language))
        {
            I2.Loc.LocalizationManager.CurrentLanguage = language;
        }

        EditorLog("<b>Save data loaded.</b>");
    }

    /// <summary>
    /// ignoreFrequencyRestrictions is logged and passed to WriteCacheToDisk. When commitToDisk is
    /// false, nothing reaches the file until a later sync.
    /// </summary>
    public static void SaveAllData(bool commitToDisk, bool ignoreFrequencyRestrictions = false)
    {
        if(ignoreFrequencyRestrictions)
        {
            Debug.Log("Saving and ignoring frequency restrictions.");
        }

        // The stored version only moves forward, so running an older build never lowers the stamp
        // of a save written by a newer one.
        if (App.appConfig.buildVersion > latestSavedBuildVersion)
        {
            cache.Save(keyLastBuildVersion, App.appConfig.buildVersion);
        }

        cache.Save(keyDifficulty, AppSettings.difficulty);

        SaveHighScores();

        cache.Save(keyCoins, Coins.coins);

        cache.Save(keyStageUnlocked, StageUnlocks.stageUnlocked);

        for (int i = 0; i < AchievementManager.unlockedAchievements.Length; i++)
        {
            cache.Save(keyAchievementUnlocked + i, AchievementManager.unlockedAchievements[i]);
        }

        // App
        
        cache.Save<bool>(keySeenGameJoltPrompt, App.seenGameJoltPrompt);
        cache.Save(keyReviewedGame, App.reviewedGame);

        SaveRobotMods();
        SaveStats();
        SaveAppSettings();
        SaveLanguage();

        if (commitToDisk)
        {
            WriteCacheToDisk(ignoreFrequencyRestrictions);
            EditorLog("<b>All data saved to Disk.</b>");
        }
        else
        {
            EditorLog("<b>All data saved to Cache.</b>");
        }
    }

    /// <summary>
    /// This helper and the other Save helpers below only write to the cache; a later sync is needed
    /// for the values to reach the file.
    /// </summary>
    public static void SaveHighScores()
    {
        cache.Save(keyHighScoreEasy, HighScore.highScoreEasy);
        cache.Save(keyHighScoreNormal, HighScore.highScoreNormal);
        cache.Save(keyHighScoreHard, HighScore.highScoreHard);
    }

    /// <summary>
    /// The aux index is written under keyModGrapple, which is the same key LoadAllData reads it
    /// from.
    /// </summary>
    public static void SaveRobotMods()
    {
        cache.Save(keyModCore, RobotMods.currentCoreIndex);
        cache.Save(keyModBattery, RobotMods.currentBatteryIndex);
        cache.Save(keyModGrapple, RobotMods.currentAuxIndex);

        for (int i = 1; i < RobotMods.instance.coreMods.Length; i++)
        {
            cache.Save(keyModUnlockCore + i, RobotMods.instance.unlockedMods_Core[i]);
        }
        for (int i = 1; i < RobotMods.instance.batteryMods.Length; i++)
        {
            cache.Save(keyModUnlockBattery + i, RobotMods.instance.unlockedMods_Battery[i]);
        }
        for (int i = 1; i < RobotMods.instance.auxMods.Length; i++)
        {
            cache.Save(keyModUnlockAux + i, RobotMods.instance.unlockedMods_Aux[i]);
        }
    }

    public static void SaveAppSettings()
    {
        cache.Save(keyVolumeMaster, AppSettings.volumeMaster);
        cache.Save(keyVolumeSound, AppSettings.volumeSound);
        cache.Save(keyVolumeMusic, AppSettings.volumeMusic);
        cache.Save(keyCursorBehaviour, AppSettings.cursorHideBehaviour);
        cache.Save(keyControlIconStyle, AppSettings.controllerStyle);
    }

    public static void SaveStats()
    {
        cache.Save(keyStats_ghostsDestroyed, Stats.ghostsDestroyed);
        cache.Save(keyStats_ghostsStunned, Stats.ghostsStunned);
        cache.Save(keyStats_bulletsAbsorbed, Stats.bulletsAbsorbed);
        cache.Save(keyStats_coinsCollected, Stats.coinsCollected);
        cache.Save(keyStats_HighestLevelEasy, Stats.highestLevelEasy);
        cache.Save(keyStats_HighestLevelNormal, Stats.highestLevelNormal);
        cache.Save(keyStats_HighestLevelHard, Stats.highestLevelHard);
    }

    public static void SaveLanguage()
    {
        cache.Save(keyLanguage, I2.Loc.LocalizationManager.CurrentLanguage);
    }

    public static void SaveReviewedGame()
    {
        cache.Save(keyReviewedGame, App.reviewedGame);
    }

    public static void DeleteAllData()
    {
        // Removes the file named by the settings, then starts an empty cache from it, so the old
        // data is neither loaded nor written back.
        ES3.DeleteFile(settings);
        cache = new ES3File(settings);
        Debug.Log("<b>DATA DELETED.</b>");
    }

    /// <summary>
    /// Saves everything and forces a disk sync whatever the frequency limits. PlayerPrefs.Save then
    /// flushes Unity's separate preferences store.
    /// </summary>
    public static void SaveOnQuit()
    {
        EditorLog("Application quit. Saving...");

        SaveAllData(commitToDisk: true, ignoreFrequencyRestrictions: true);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Replaces the cache with a new ES3File built from the settings and then syncs it, so any
    /// unsynced changes held in the old cache are dropped.
    /// </summary>
    public static void ReadCacheFromDisk()
    {
        cache = new ES3File(settings);
        SyncCacheWithSaveFile();
    }

    public static void WriteCacheToDisk(bool ignoreFrequencyRestrictions = false)
    {
        SyncCacheWithSaveFile();
    }

    /// <summary>
    /// ES3File.Sync writes the cached keys to the file named by the settings.
    /// </summary>
    private static void SyncCacheWithSaveFile()
    {
        cache.Sync();
        EditorLog("SAVE DATA SYNCED");
    }

    public static bool IsInitialised()
    {
        return initialised;
    }

    public static void EditorLog(string log)
    {
    }
}
