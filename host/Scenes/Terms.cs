namespace Host
{
    /// <summary>
    /// The I2 terms (keys of src/I2Languages.csv) that the host's scenes and assets put on labels
    /// and configs, as the editor would have typed them.
    /// </summary>
    public static class Terms
    {
        public const string play = "BUTTON_LABEL_Play";
        public const string robotShop = "BUTTON_LABEL_RobotShop";
        public const string tutorial = "BUTTON_LABEL_Tutorial";
        public const string achievements = "BUTTON_LABEL_Achievements";
        public const string leaderboards = "BUTTON_LABEL_Leaderboards";
        public const string options = "BUTTON_LABEL_Options";
        public const string credits = "BUTTON_LABEL_Credits";
        public const string quit = "BUTTON_LABEL_Quit";
        public const string back = "BUTTON_LABEL_Back";
        public const string fullScreen = "BUTTON_LABEL_FullScreen";
        public const string vsync = "BUTTON_LABEL_Vsync";
        public const string controlIcons = "BUTTON_LABEL_ControlIcons";
        public const string cursor = "BUTTON_LABEL_Cursor";
        public const string language = "BUTTON_LABEL_Language";
        public const string volumeMaster = "BUTTON_LABEL_VolumeMaster";
        public const string volumeMusic = "BUTTON_LABEL_VolumeMusic";
        public const string volumeSound = "BUTTON_LABEL_VolumeSound";
        public const string next = "BUTTON_LABEL_Next";
        public const string previous = "BUTTON_LABEL_Previous";
        public const string firstPage = "BUTTON_LABEL_FirstPage";
        public const string reviewGame = "BUTTON_LABEL_ReviewGame";
        public const string version = "GAME_UI_Version";

        public static readonly string[] tutorialPages = { "TUTORIAL_Page1", "TUTORIAL_Page2", "TUTORIAL_Page3" };

        /// <summary>
        /// Stage names and flavour texts go by the stage's difficulty, e.g. STAGE_NAME_Easy.
        /// </summary>
        public static string StageName(App.DifficultyMode difficulty)
        {
            return "STAGE_NAME_" + difficulty;
        }

        public static string StageFlavour(App.DifficultyMode difficulty)
        {
            return "STAGE_FLAVOUR_" + difficulty;
        }

        /// <summary>
        /// Mod names go by category and index, e.g. MOD_NAME_Battery2.
        /// </summary>
        public static string ModName(RobotMods.Category category, int index)
        {
            return "MOD_NAME_" + category + index;
        }

        public static string AchievementName(Achievement achievement)
        {
            return "ACHIEVEMENT_" + achievement + "_Name";
        }

        public static string AchievementDescription(Achievement achievement)
        {
            return "ACHIEVEMENT_" + achievement + "_Description";
        }
    }
}
