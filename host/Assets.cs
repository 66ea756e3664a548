/*
 * Builds the static config assets that the menus and gameplay read, all in one Create call per
 * boot: app settings, one difficulty config per stage, two button locks, five robot mods in each
 * of three categories, an achievement config per Achievement value, six controller icon sets,
 * three shortcut hints and the menu audio clips. Every field starts null, so Create has to run
 * before anything reads them. Private helpers each build one kind of asset (Stage, Mod,
 * Requirement, Icons) by passing field-name and value pairs to Kit.Asset. LockConfigFor maps a
 * stage's difficulty onto the lock built for it.
 */
using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The project's config assets (ScriptableObjects) with their inspector values, made fresh at
    /// each boot, and the shared placeholder clips. Scenes point at these, as Unity scenes point at
    /// asset files.
    /// </summary>
    public static class Assets
    {
        public static AppConfig appConfig;

        /// <summary>
        /// One stage a difficulty, indexed by stageIndex: stage 0 Easy, 1 Normal, 2 Hard, each on
        /// its own background.
        /// </summary>
        public static DifficultyConfig[] difficultyConfigs;

        /// <summary>
        /// Normal is locked until this wave on Easy, Hard until this wave on Normal.
        /// </summary>
        public static ButtonLockConfig lockNormal, lockHard;

        /// <summary>
        /// Each array is filled by Mod in index order, so position i holds the mod named for its
        /// category plus i, such as Core2; entry 0 costs nothing and needs no achievement.
        /// </summary>
        public static PlayerCoreConfig[] coreMods;
        public static PlayerBatteryConfig[] batteryMods;
        public static PlayerAuxConfig[] auxMods;

        /// <summary>
        /// Indexed by (int)Achievement; index 0 (None) is null.
        /// </summary>
        public static AchievementConfig[] achievementConfigs;

        /// <summary>
        /// Each set holds one sprite per ControllerIcons.ControlFunction value, looked up by the
        /// function's integer value; Icons leaves slot 0 null.
        /// </summary>
        public static ButtonIconConfig iconsKeyboardAndMouse, iconsKeyboardOnly, iconsXbox, iconsPlayStation, iconsSwitch, iconsSwitchLabels;
        /// <summary>
        /// The confirm hint shown on the selected button, and the main menu's direct keys.
        /// </summary>
        public static ButtonShortcutConfig shortcutConfirm, shortcutOptions, shortcutCredits;

        public static AudioClip musicTitle, jingleUnlock, soundEquip, soundEquipAlternate, soundVolumeTest;

        public static void Create()
        {
            // Saves last written by a build before 8 are wiped on load.
            appConfig = Kit.Asset<AppConfig>("AppConfig", "platform", AppConfig.Platform.GameJolt, "buildVersion", 10, "buildVersionFriendly", "1.0.10",
                "deleteSaveIfEarlierThanVersion", 8);

            // Array order matches the index passed to Stage, so difficultyConfigs[i] has
            // stageIndex and backgroundSceneIndex i. The numbers are speed, attack rate, score
            // multiplier and tutorials: Hard moves enemies at 1.5x, waits only 0.6 of the shot
            // delay and scores 3x, and only Easy shows tutorials.
            difficultyConfigs = new[]
            {
                Stage(0, App.DifficultyMode.Easy, 1.0f, 1.0f, 1, true),
                Stage(1, App.DifficultyMode.Normal, 1.25f, 0.8f, 2, false),
                Stage(2, App.DifficultyMode.Hard, 1.5f, 0.6f, 3, false),
            };
            // Both locks use the same threshold of 5; which stage each one guards is decided in
            // LockConfigFor, not by the asset.
            lockNormal = Kit.Asset<ButtonLockConfig>("Lock_Normal", "levelReached", 5);
            lockHard = Kit.Asset<ButtonLockConfig>("Lock_Hard", "levelReached", 5);

            // The stat pairs after the achievement pass straight through Mod to the asset; for
            // example Core4 costs 800, needs Reach_Wave_Hard, and has one less health than Core3
            // but 1.2 speed instead of 0.8.
            coreMods = new[]
            {
                Mod<PlayerCoreConfig>(RobotMods.Category.Core, 0, 0, Achievement.None, "maxHealth", 3, "globalSpeedMultiplier", 1f),
                Mod<PlayerCoreConfig>(RobotMods.Category.Core, 1, 100, Achievement.None, "maxHealth", 4, "globalSpeedMultiplier", 0.95f),
                Mod<PlayerCoreConfig>(RobotMods.Category.Core, 2, 200, Achievement.Grind_CollectCoins, "maxHealth", 3, "globalSpeedMultiplier", 1.25f),
                Mod<PlayerCoreConfig>(RobotMods.Category.Core, 3, 300, Achievement.None, "maxHealth", 6, "globalSpeedMultiplier", 0.8f),
                Mod<PlayerCoreConfig>(RobotMods.Category.Core, 4, 800, Achievement.Reach_Wave_Hard, "maxHealth", 5, "globalSpeedMultiplier", 1.2f),
            };
            batteryMods = new[]
            {
                Mod<PlayerBatteryConfig>(RobotMods.Category.Battery, 0, 0, Achievement.None, "energyCells", 5, "globalEnergyRegenMultiplier", 1f, "energyToBreakChain", 40f),
                Mod<PlayerBatteryConfig>(RobotMods.Category.Battery, 1, 120, Achievement.None, "energyCells", 7, "globalEnergyRegenMultiplier", 0.9f, "energyToBreakChain", 40f),
                Mod<PlayerBatteryConfig>(RobotMods.Category.Battery, 2, 200, Achievement.Grind_AbsorbBullets, "energyCells", 4, "globalEnergyRegenMultiplier", 1.5f, "energyToBreakChain", 35f),
                Mod<PlayerBatteryConfig>(RobotMods.Category.Battery, 3, 400, Achievement.PopChainOfSize, "energyCells", 9, "globalEnergyRegenMultiplier", 0.8f, "energyToBreakChain", 45f),
                Mod<PlayerBatteryConfig>(RobotMods.Category.Battery, 4, 800, Achievement.PowerupCap_All, "energyCells", 6, "globalEnergyRegenMultiplier", 1.3f, "energyToBreakChain", 25f),
            };
            auxMods = new[]
            {
                Mod<PlayerAuxConfig>(RobotMods.Category.Aux, 0, 0, Achievement.None, "grappleGrabRange", 1f, "stunDuration", 1f, "additionalNukes", 0),
                Mod<PlayerAuxConfig>(RobotMods.Category.Aux, 1, 120, Achievement.None, "grappleGrabRange", 1.3f, "stunDuration", 1f, "additionalNukes", 0),
                Mod<PlayerAuxConfig>(RobotMods.Category.Aux, 2, 250, Achievement.Grind_StunEnemies, "grappleGrabRange", 1f, "stunDuration", 1.5f, "additionalNukes", 0),
                Mod<PlayerAuxConfig>(RobotMods.Category.Aux, 3, 400, Achievement.DeflectEnemiesWithShield, "grappleGrabRange", 1f, "stunDuration", 1f, "additionalNukes", 2),
                Mod<PlayerAuxConfig>(RobotMods.Category.Aux, 4, 800, Achievement.PopChainOfSize_Large, "grappleGrabRange", 1.3f, "stunDuration", 1.3f, "additionalNukes", 1),
            };
            // This runs after batteryMods is built because the sprite name comes from each asset's
            // name, which Mod forms from category and index: Battery2 reads Gauge_Battery2.
            foreach (PlayerBatteryConfig battery in batteryMods)
            {
                battery.energyGaugeSprite = Kit.Sprite("Gauge_" + battery.name);
            }

            // The array is sized by the count of enum values and indexed by each value's integer,
            // so this works only while Achievement's values run from 0 without gaps; a larger
            // value would throw IndexOutOfRangeException.
            Array values = Enum.GetValues(typeof(Achievement));
            achievementConfigs = new AchievementConfig[values.Length];
            foreach (Achievement achievement in values)
            {
                // Skipping None is what leaves its slot empty, so indexing by None yields null.
                if (achievement != Achievement.None)
                {
                    // The trophy ID is the enum value offset by 1000, so an achievement whose
                    // value is 4 gets 1004; achievements that Requirement does not list get a
                    // requirement of 0.
                    achievementConfigs[(int)achievement] = Kit.Asset<AchievementConfig>("Achievement_" + achievement,
                        "achievement", achievement,
                        "nameLocKey", Terms.AchievementName(achievement),
                        "descriptionLocKey", Terms.AchievementDescription(achievement),
                        "iconUnlocked", Kit.Sprite("Achievement_" + achievement),
                        "iconLocked", Kit.Sprite("Achievement_Locked"),
                        "requirement", Requirement(achievement),
                        "gameJoltTrophyID", 1000 + (int)achievement);
                }
            }

            // Sizing by the enum count lets Icons index each array by a function's integer value.
            int functions = Enum.GetValues(typeof(ControllerIcons.ControlFunction)).Length;
            iconsKeyboardAndMouse = Icons("KeyboardAndMouse", functions);
            iconsKeyboardOnly = Icons("KeyboardOnly", functions);
            iconsXbox = Icons("Xbox", functions);
            iconsPlayStation = Icons("PlayStation", functions);
            iconsSwitch = Icons("NintendoSwitch", functions);
            iconsSwitchLabels = Icons("NintendoSwitchLabels", functions);

            shortcutConfirm = Kit.Asset<ButtonShortcutConfig>("Shortcut_Confirm", "actionName", "UISubmit", "keyboardLabel", "Enter", "function", ControllerIcons.ControlFunction.Submit);
            shortcutOptions = Kit.Asset<ButtonShortcutConfig>("Shortcut_Options", "actionName", "OptionsMenu1", "keyboardLabel", "O", "function", ControllerIcons.ControlFunction.OptionsMenu1);
            shortcutCredits = Kit.Asset<ButtonShortcutConfig>("Shortcut_Credits", "actionName", "OptionsMenu2", "keyboardLabel", "C", "function", ControllerIcons.ControlFunction.OptionsMenu2);

            musicTitle = Kit.Clip("Music_Title");
            jingleUnlock = Kit.Clip("Jingle_ModUnlocked");
            soundEquip = Kit.Clip("Sound_Equip");
            soundEquipAlternate = Kit.Clip("Sound_EquipAlternate");
            soundVolumeTest = Kit.Clip("Sound_VolumeTest");
        }

        /// <summary>
        /// The lock on a stage's button: none for Easy.
        /// </summary>
        public static ButtonLockConfig LockConfigFor(DifficultyConfig config)
        {
            // Easy, and any difficulty other than Normal or Hard, falls to default, so callers
            // must handle a null lock.
            switch (config.difficulty)
            {
                case App.DifficultyMode.Normal: return lockNormal;
                case App.DifficultyMode.Hard: return lockHard;
                default: return null;
            }
        }

        /// <summary>
        /// attackRate multiplies the delay before an enemy shoots: below 1 shoots sooner.
        /// </summary>
        private static DifficultyConfig Stage(int index, App.DifficultyMode difficulty, float speed, float attackRate, int scoreMultiplier, bool tutorials)
        {
            // Each asset is named Stage plus index plus difficulty, e.g. Stage1_Normal;
            // leaderboard IDs are offset from the index, so stage 1 gets 501 for the regular board
            // and 601 for the special-event one.
            return Kit.Asset<DifficultyConfig>("Stage" + index + "_" + difficulty,
                "difficulty", difficulty,
                "stageIndex", index,
                "stageNameLocalisationKey", Terms.StageName(difficulty),
                "flavourTextLocalisationKey", Terms.StageFlavour(difficulty),
                "stageFriendlyName", difficulty.ToString(),
                "backgroundSceneIndex", index,
                "showTutorials", tutorials,
                "enemySpeedMultiplier", speed,
                "enemyAttackRateMultiplier", attackRate,
                "scoreMultiplier", scoreMultiplier,
                "gameJoltLeaderboardID", 500 + index,
                "gameJoltLeaderboardID_SpecialEvent", 600 + index);
        }

        /// <summary>
        /// A robot mod, named for its category and index; the free first one of each category is
        /// owned from the start.
        /// </summary>
        private static T Mod<T>(RobotMods.Category category, int index, int price, Achievement requirement, params object[] stats) where T : PlayerModConfigBase
        {
            // The stats go in when the asset is made, then Kit.Set adds the fields every mod
            // shares; unlockedAutomatically is true only for index 0, and the asset name joins
            // category and index, such as Aux3.
            T mod = Kit.Asset<T>(category.ToString() + index, stats);
            return Kit.Set(mod, "friendlyName_LocKey", Terms.ModName(category, index), "price", price, "achievementRequirement", requirement, "unlockedAutomatically", index == 0);
        }

        /// <summary>
        /// The value each counted achievement needs (the grind totals match AchievementInfoDisplay's).
        /// </summary>
        private static int Requirement(Achievement achievement)
        {
            // The three Reach_Wave achievements share 10; any achievement not listed here, None
            // included, gets 0.
            switch (achievement)
            {
                case Achievement.Grind_AbsorbBullets: return 3000;
                case Achievement.Grind_CollectCoins: return 100;
                case Achievement.Grind_KillGhosts: return 3000;
                case Achievement.Grind_StunEnemies: return 200;
                case Achievement.DeflectEnemiesWithShield: return 10;
                case Achievement.PopChainOfSize: return 10;
                case Achievement.PopChainOfSize_Large: return 25;
                case Achievement.Reach_Wave_Easy:
                case Achievement.Reach_Wave_Normal:
                case Achievement.Reach_Wave_Hard: return 10;
                case Achievement.Score_Easy: return 25000;
                case Achievement.Score_Normal: return 50000;
                case Achievement.Score_Hard: return 100000;
                default: return 0;
            }
        }

        /// <summary>
        /// A controller style's icons: one placeholder sprite for each control function but NONE.
        /// </summary>
        private static ButtonIconConfig Icons(string style, int functions)
        {
            // The loop starts at 1, so slot 0, the NONE function, stays null; each other slot's
            // sprite name joins the style and the function's name, e.g. Xbox_Submit.
            Sprite[] icons = new Sprite[functions];
            for (int i = 1; i < functions; i++)
            {
                icons[i] = Kit.Sprite(style + "_" + (ControllerIcons.ControlFunction)i);
            }
            return Kit.Asset<ButtonIconConfig>("Icons_" + style, "icons", icons);
        }
    }
}
