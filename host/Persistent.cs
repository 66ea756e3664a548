using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The objects that live across scenes, made once at boot and kept with DontDestroyOnLoad:
    /// App's start-up, the camera with its sound players, menu sounds, music, volume, the scene
    /// loader and its fade, the achievement pop-up, the robot mods, controller icons and Game Jolt.
    /// </summary>
    public static class Persistent
    {
        public static void Create()
        {
            Assets.Create();

            // RobotMods first: App's start loads the save into its arrays.
            GameObject mods = Keep("RobotMods");
            Kit.Add<RobotMods>(mods, "coreMods", Assets.coreMods, "batteryMods", Assets.batteryMods, "auxMods", Assets.auxMods,
                "iconCore", Kit.Sprite("Mod_Core"), "iconBattery", Kit.Sprite("Mod_Battery"), "iconAux", Kit.Sprite("Mod_Aux"),
                "iconLocked", Kit.Sprite("Mod_Locked"), "iconLockedByAchievement", Kit.Sprite("Mod_LockedByAchievement"));

            GameObject app = Keep("App");
            Kit.Add<AppBoot>(app, "appConfig", Assets.appConfig, "difficultyConfigs", Assets.difficultyConfigs, "achievementConfigs", Assets.achievementConfigs);
            Kit.Add<GameJoltScript>(Keep("GameJolt"));
            Kit.Add<SceneLoader>(Keep("SceneLoader"));

            GameObject camera = Keep("MainCamera");
            Kit.Add<Camera>(camera);
            Kit.Add<CameraController>(camera, "cSoundPlayer", Ui.SoundPlayer(camera));
            Kit.Add<CameraAudioPlayers>(camera,
                "nukeSound", Ui.SoundPlayer(Kit.Object("NukeSound", camera)),
                "typewriterSound", Ui.SoundPlayer(Kit.Object("TypewriterSound", camera, false)));
            Kit.Add<CommonSounds>(camera, "menuSubmit", Kit.Clip("Menu_Submit"), "menuInvalid", Kit.Clip("Menu_Invalid"), "menuMove", Kit.Clip("Menu_Move"));

            GameObject jukebox = Keep("Jukebox");
            Kit.Add<Jukebox>(jukebox, "musicSource", Kit.Add<AudioSource>(Kit.Object("Music", jukebox)), "jingleSource", Kit.Add<AudioSource>(Kit.Object("Jingle", jukebox)));
            Kit.Add<VolumeLevels>(Keep("VolumeLevels"));

            GameObject fade = Keep("LevelLoadCanvas");
            Kit.Add<RectTransform>(fade);
            Image blackout = Ui.Image("Blackout", fade);
            blackout.color = Color.black;
            Kit.Add<LevelLoadCanvas>(fade, "blackout", blackout);

            // Starts active so its Awake registers it; it then sleeps until an unlock.
            GameObject popup = Keep("AchievementCanvas");
            Kit.Add<RectTransform>(popup);
            Kit.Add<Animator>(popup);
            Kit.Add<AchievementCanvas>(popup, "cIcon", Ui.Image("Icon", popup), "cText", Ui.Text("Name", popup));

            Kit.Add<ControllerIcons>(Keep("ControllerIcons"),
                "error", Kit.Sprite("Icon_Error"),
                "configKeyboardAndMouse", Assets.iconsKeyboardAndMouse, "configKeyboardOnly", Assets.iconsKeyboardOnly,
                "configXbox", Assets.iconsXbox, "configPlayStation", Assets.iconsPlayStation,
                "configNintendoSwitch", Assets.iconsSwitch, "configNintendoSwitch2", Assets.iconsSwitchLabels,
                "xboxLeftStick", Kit.Sprite("Xbox_LeftStick"), "xboxA", Kit.Sprite("Xbox_A"), "xboxB", Kit.Sprite("Xbox_B"),
                "xboxX", Kit.Sprite("Xbox_X"), "xboxY", Kit.Sprite("Xbox_Y"), "xboxStart", Kit.Sprite("Xbox_Start"), "xboxBack", Kit.Sprite("Xbox_Back"),
                "nxIconHandheld", Kit.Sprite("NX_Handheld"), "nxIconDual", Kit.Sprite("NX_Dual"), "nxIconFullKey", Kit.Sprite("NX_FullKey"),
                "nxIconJoyLeft", Kit.Sprite("NX_JoyLeft"), "nxIconJoyRight", Kit.Sprite("NX_JoyRight"));
        }

        /// <summary>
        /// A root object kept across scene loads.
        /// </summary>
        private static GameObject Keep(string name)
        {
            GameObject go = Kit.Object(name);
            Object.DontDestroyOnLoad(go);
            return go;
        }
    }
}
