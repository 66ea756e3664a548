/*
 * Plays the game's front end frame by frame through Play: each test starts a scene, with a save
 * where it needs earlier progress, feeds a script of frame-stamped input lines (press, click,
 * axis, key, button) and checks the printed screen, the log, game statics or files in the data
 * folder. Run takes absolute frame numbers and carries on the same play, so each later call picks
 * up where the one before stopped. Down and Left build axis scripts that put the stick back at
 * rest one frame after each push.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The front end's menus, played from the title screen (main menu from about frame 68) or
    /// from the first scene, with a save file where a test needs earlier progress.
    /// </summary>
    public class FrontEndTests
    {
        /// <summary>
        /// Starts at the scene with the given save file content (JSON, as the save stand-in writes it).
        /// </summary>
        private static Play Start(string scene = "Title", string save = null)
        {
            // The folder is built before Play.Start runs, so whatever it holds is in place when
            // the scene first loads.
            return Play.Start(scene, Play.FolderWithSave(save));
        }

        /// <summary>
        /// One push of the menu stick down, at the given frame.
        /// </summary>
        private static string Down(int frame)
        {
            // Down(70) gives "70 axis UIVertical -1" then "71 axis UIVertical 0", so the stick is
            // back at rest on the frame after the push.
            return frame + " axis UIVertical -1\n" + (frame + 1) + " axis UIVertical 0\n";
        }

        /// <summary>
        /// Steps of the menu stick to the left, a push every other frame from the given frame.
        /// </summary>
        private static string Left(int frame, int steps)
        {
            string input = "";
            for (int i = 0; i < steps; i++)
            {
                // Left(101, 5) pushes on frames 101, 103, 105, 107 and 109 and releases on 102 to
                // 110; the release between pushes makes each one start from rest.
                input += (frame + 2 * i) + " axis UIHorizontal -1\n" + (frame + 2 * i + 1) + " axis UIHorizontal 0\n";
            }
            return input;
        }

        private static string SpriteOf(string objectName, string child)
        {
            // A missing child or image ends the test with an exception instead of a failed
            // assertion.
            return Play.Find(objectName).transform.Find(child).GetComponent<Image>().sprite.name;
        }

        [Fact]
        public void AppLoadsTheBackgroundScenesTheLoadingBarFillsAndTheSplashEndsByItselfOnTheSignInPage()
        {
            Play play = Start("Loading");
            // With no input at all, the three scenes are loaded by frame 5 and the bar starts
            // empty.
            play.Run("", 5);
            Assert.Contains("scenes: Loading, BG_Camera, BG_SceneManager\n", play.Screen());
            Assert.Contains("LoadingBar: [0%]", play.Screen());
            play.Run("", 150);
            Assert.Contains("LoadingBar: [100%]", play.Screen());

            // Still no input: by frame 580 the splash has left by itself for the Intro scene, with
            // the sign-in page selected and the title music started.
            play.Run("", 580);
            Assert.Contains("scenes: Intro", play.Screen());
            Assert.Contains("selected: GameJoltSignIn", play.Screen());
            Assert.Contains("Jukebox: playing music Music_Title", play.Log());
        }

        [Fact]
        public void StickShortcutToggleAndCancelDriveTheMenus()
        {
            Play play = Start();
            // One push down moves the selection from Play, where cancelling leads back at the end,
            // to Tutorial.
            play.Run(Down(70), 75);
            Assert.Contains("selected: Tutorial", play.Screen());

            // This script starts at frame 80 because the run before stopped at 75; the clicks open
            // the developer panel, then the language list, whose entries replace the selector's
            // own label on screen.
            play.Run("80 press OptionsMenu1\n120 click DeveloperAids\n130 click LanguageSelect", 140);
            string options = play.Screen();
            Assert.Contains("DeveloperPanel/Platform: GameJolt", options);
            Assert.Contains("Options/Items/Japanese/Label: Japanese", options);
            Assert.DoesNotContain("LanguageSelect/Label", options);

            // Cancelling at 150 leaves the options, and 50 frames later the main menu has Play
            // selected again.
            play.Run("150 press UICancel", 200);
            Assert.Contains("selected: Play", play.Screen());
        }

        [Fact]
        public void StageSelectShowsTheHighlightedStageAndItsBackgroundThenChoosesIt()
        {
            // The record of wave 7 on Easy opens the next stage, and the high score prints with a
            // thousands separator, 12345 as 12,345.
            Play play = Start(save: "{\"stats_highestLevelEasy\": 7, \"highScoreEasy\": 12345}");
            play.Run("70 press UISubmit", 120);
            Assert.Contains("Unlocked/BestScore: 12,345", play.Screen());

            // The push at 130 moves the highlight from the first stage to Stage1; only that
            // stage's background is loaded afterwards.
            play.Run(Down(130) + "150 screen", 150);
            string screen = play.Screen();
            Assert.Contains("Items/Stage1/Label: Haunted Manor", screen);
            Assert.Contains("Unlocked/Difficulty: Normal", screen);
            Assert.True(Play.Find("Background_Stage1") != null && Play.Find("Background_Stage0") == null);

            // Stage1 is the Normal stage, so choosing it sets AppSettings.difficulty to 1 and
            // opens the shop with that stage's text.
            play.Run("160 press UISubmit", 210);
            Assert.Contains("RobotShop/StageFlavour: The manor is busy tonight.", play.Screen());
            Assert.Equal(1, AppSettings.difficulty);
        }

        [Fact]
        public void LockedStagesShowTheirUnlockHintAndRefuseThePress()
        {
            // Easy's record opens Normal; Hard waits for a record on Normal.
            Play play = Start(save: "{\"stats_highestLevelEasy\": 7}");
            // Two pushes five frames apart move the highlight two stages down to Stage2; its press
            // at 150 is refused, so the selection stays there and the difficulty stays at Normal.
            play.Run("70 press UISubmit\n" + Down(130) + Down(135) + "150 press UISubmit", 200);
            string screen = play.Screen();
            Assert.Contains("selected: Stage2", screen);
            Assert.Contains("Locked/HowToUnlock: Reach wave 5 on the previous stage to unlock.", screen);
            Assert.Equal(App.DifficultyMode.Normal, App.difficultyConfig.difficulty);
        }

        [Fact]
        public void StartGameSavesAndLoadsTheStageWhosePauseMenuLeadsBackToTheTitle()
        {
            Play play = Start();
            // Submit at 70 opens the stage list, at 110 takes the first stage into the shop, and
            // at 160 starts the game from the shop.
            play.Run("70 press UISubmit\n110 press UISubmit\n160 press UISubmit", 230);
            Assert.Contains("scenes: Gameplay", play.Screen());
            Assert.True(File.Exists(Path.Combine(play.dataFolder, "SaveFile.es3")));

            // One push down in the pause menu reaches the entry that leads back to the title,
            // which selects Play again.
            play.Run("600 press Pause\n" + Down(640) + "650 press UISubmit", 790);
            Assert.Contains("scenes: Title", play.Screen());
            Assert.Contains("selected: Play", play.Screen());
        }

        [Fact]
        public void GameOversRobotShopButtonOpensTheFrontEndAtTheShop()
        {
            Play play = Start("Gameplay");
            // The robot stands still until the ghosts end the game (near frame 2660); skips hurry
            // the game-over sequence to its menu.
            for (int frame = 2600; frame == 2600 || Play.Find("RobotShop") == null && frame < 5000; frame += 100)
            {
                // The first pass only runs to frame 2600; each later pass presses SkipDelays 20
                // frames before its end, e.g. "2680 press SkipDelays" and a run to 2700, until the
                // RobotShop button shows or frame 5000. frame - 20 is worked out before the text
                // is joined, since - and + group left to right.
                play.Run(frame > 2600 ? frame - 20 + " press SkipDelays" : "", frame);
            }
            // The loop stops on a frame not known in advance, so the click goes on the frame after
            // the current one; the front-end override is used up and back at None once the shop
            // opens.
            play.Run(Time.frameCount + 1 + " click RobotShop", Time.frameCount + 200);
            Assert.Contains("scenes: Title", play.Screen());
            Assert.Contains("selected: StartGame", play.Screen());
            Assert.Equal(TitleScreen.FrontEndPages.None, App.frontEndMenuOverride);
        }

        [Fact]
        public void LegacySubmitOnTheDeveloperPanelStartsAStage()
        {
            Play play = Start();
            // A press of the Submit input button, not a UI event, while the developer panel is
            // open, is enough to leave for a stage.
            play.Run("70 press OptionsMenu1\n120 click DeveloperAids\n131 button Submit", 200);
            Assert.Contains("scenes: Gameplay", play.Screen());
        }

        [Fact]
        public void RobotShopBuysAnAffordableModEquipsItAndTheStageNamesIt()
        {
            Play play = Start(save: "{\"coins\": 150}");
            play.Run("", 65);
            // With 150 coins a mod is affordable, so the Play entry already carries its mark at
            // frame 65, before any input.
            Assert.Contains("Play/ModsAvailable: !", play.Screen());

            play.Run("70 press UISubmit\n110 press UISubmit\n160 click Core1", 170);
            string shop = play.Screen();
            // Buying Core1 takes the purse from 150 to 50, so it costs 100 coins, and it is
            // equipped at once.
            Assert.Equal(50, Coins.coins);
            Assert.Contains("Items/Core1/Equipped: equipped", shop);
            Assert.Contains("Headers/CoreHeader: Core - Sturdy Core", shop);

            play.Run("180 click StartGame", 260);
            // The stage's get-ready panel names the core bought in the shop.
            Assert.Contains("GetReadyPanel/CoreMod: Sturdy Core", play.Screen());
        }

        [Fact]
        public void RefusedPurchasesLeaveCoinsAndLocksAlone()
        {
            // Core2 is affordable but waits for its achievement; Core3 costs more than the purse.
            Play play = Start(save: "{\"coins\": 250}");
            play.Run("70 press UISubmit\n110 press UISubmit\n160 click Core2", 170);
            Assert.Contains("UnlockHint/Achievement: Unlock this achievement first:", play.Screen());

            // Neither refusal spends coins, unlocks a mod or changes the equipped core, which
            // stays at index 0.
            play.Run("180 click Core3", 190);
            Assert.Equal(250, Coins.coins);
            Assert.False(RobotMods.ModIsUnlocked(RobotMods.Category.Core, 2) || RobotMods.ModIsUnlocked(RobotMods.Category.Core, 3));
            Assert.Equal(0, RobotMods.currentCoreIndex);
        }

        [Fact]
        public void PartSelectorCyclesTheEquippedCore()
        {
            Play play = Start(save: "{\"modUnlockCore1\": true}");
            // One step right, released on the next frame, moves the core selector from index 0 to
            // Core1.
            play.Run("70 press UISubmit\n110 press UISubmit\n160 click CoreSelect\n170 axis UIHorizontal 1\n171 axis UIHorizontal 0", 180);
            Assert.Contains("Loadout/CoreSelect/Label: Sturdy Core", play.Screen());
            Assert.Equal(1, RobotMods.currentCoreIndex);
        }

        [Fact]
        public void AchievementsShowTheirIconsNamesAndProgress()
        {
            // The save key joins the achievement's enum value as a number onto
            // "achievementUnlocked", so this save unlocks that one achievement.
            Play play = Start(save: "{\"achievementUnlocked" + (int)Achievement.Unlock_OneMod + "\": true, \"stats_coinsCollected\": 50}");
            play.Run("70 click Achievements", 120);
            Assert.Contains("AchievementInfo/Info: <color=#FFD940FF>First Upgrade</color> / Buy your first robot mod.", play.Screen());
            // An unlocked achievement shows an icon named after it, a locked one the shared locked
            // icon.
            Assert.Equal("Achievement_Unlock_OneMod", SpriteOf("Unlock_OneMod", "Icon"));
            Assert.Equal("Achievement_Locked", SpriteOf("Grind_CollectCoins", "Icon"));

            play.Run("130 click Grind_CollectCoins", 140);
            // 50 coins collected of the 100 needed prints as 50%.
            Assert.Contains("Coin Hoarder</color> / Collect 100 coins in total. / 50%", play.Screen());
        }

        [Fact]
        public void HalvedMasterAndSoundVolumesPlayTheNextMenuSoundAtAQuarterWhileMusicKeepsItsOwnLevelAndVsyncTurnsOffAndOn()
        {
            Play play = Start();
            // Each slider is selected by a click, then five left steps of a tenth each take it
            // from 1 to 0.5; the sound then plays at 0.5 × 0.5 = 0.25.
            play.Run("70 press OptionsMenu1\n100 click MasterVolume\n" + Left(101, 5) + "120 click SoundVolume\n" + Left(121, 5), 135);
            // Each step plays the slider's test sound through the camera's sound player.
            AudioSource menuSound = CameraController.soundPlayer.audioSource;
            Assert.Equal(Host.Assets.soundVolumeTest, menuSound.clip);
            // Precision 3 compares the values rounded to three decimal places.
            Assert.Equal(0.25f, menuSound.volume, 3);
            // Music follows only the halved master volume, so it plays at 0.5.
            Assert.Equal(0.5f, Play.Find("Music").GetComponent<AudioSource>().volume, 3);

            // The first click turns vsync off, the second turns it back on.
            play.Run("140 click Vsync", 150);
            Assert.Equal(0, QualitySettings.vSyncCount);
            play.Run("160 click Vsync", 170);
            Assert.Equal(1, QualitySettings.vSyncCount);
        }

        [Fact]
        public void LanguageButtonsRefuseAnUnknownLanguageAndSwitchToAKnownOne()
        {
            Play play = Start();
            // An unknown language is only logged as an error; the texts stay in English.
            play.Run("70 press OptionsMenu1\n110 click LanguageSelect\n120 click Russian", 130);
            Assert.Contains("Error: Language not supported: Russian", play.Log());
            Assert.Contains("Options/Heading: Options", play.Screen());

            // The new language shows on the options page when it is opened again after the cancel.
            play.Run("140 click Japanese\n150 press UICancel\n200 press OptionsMenu1", 250);
            Assert.Contains("Options/Heading: オプション", play.Screen());
            Assert.Contains("Options/Version: バージョン 1.0.10", play.Screen());
        }

        [Fact]
        public void CreditsPageForwardAndWrapBackwards()
        {
            Play play = Start();
            play.Run("70 press OptionsMenu2\n110 press UISubmit", 120);
            Assert.Contains("CreditsDisplay/Body: Music / The Composer /  / Sound / The Sound Designer", play.Screen());

            // Stepping back twice from the first page shown ends on page 5 of 5, which can only
            // happen by wrapping from the start to the end.
            play.Run("130 click PreviousPage\n140 click PreviousPage", 150);
            Assert.Contains("CreditsDisplay/Body: Thanks for playing!", play.Screen());
            Assert.Contains("CreditsDisplay/PageNumber: 5/5", play.Screen());
        }

        [Fact]
        public void LinksOpenTheAddressesForThisPlatform()
        {
            Play play = Start();
            // One run holds three link actions in turn: the review button, the F1 key and, after
            // going back and into the leaderboards, the open-leaderboard button; each leaves its
            // OpenURL line in the log.
            play.Run("70 press OptionsMenu2\n110 click ReviewGame\n120 key F1\n130 press UICancel\n180 click Leaderboards\n230 click OpenLeaderboard", 240);
            string log = play.Log();
            Assert.Contains("OpenURL: https://gamedev-itch.example/ghost-grab-3000/rate?source=game", log);
            Assert.Contains("OpenURL: https://gamedev-itch.example/\n", log);
            Assert.Contains("OpenURL: https://steamcommunity.com/stats/APP_ID/leaderboards/LEADERBOARD_ID_EASY", log);
            Assert.True(App.reviewedGame);
        }

        [Fact]
        public void TutorialTypesItsPagesAndGivesTheMenuBack()
        {
            Play play = Start();
            play.Run("70 click Tutorial", 100);
            // Text not yet typed stays in the string after a colour tag, so the printed label
            // shows how far the typing has got.
            Assert.Contains("TutorialPage1/Text: Move w<color=#0000>ith", play.Screen());

            // Six submits ten frames apart go through the tutorial pages and close it, giving the
            // selection back to Play.
            play.Run("110 press UISubmit\n120 press UISubmit\n130 press UISubmit\n140 press UISubmit\n150 press UISubmit\n160 press UISubmit", 240);
            Assert.Contains("selected: Play", play.Screen());
        }

        [Fact]
        public void QuitSavesBeforeTheGameCloses()
        {
            Play play = Start();
            play.Run("70 click Quit", 100);
            // Quitting only asks the engine to quit; the save written on the way carries the build
            // version.
            Assert.True(Engine.quitRequested);
            Assert.Contains("\"lastBuildVersion\": 10", File.ReadAllText(Path.Combine(play.dataFolder, "SaveFile.es3")));
        }

        [Fact]
        public void DeveloperAidsShowMapsPlatformAndBackgroundAndTakeTheirKeys()
        {
            Play play = Start();
            play.Run("70 press OptionsMenu1\n110 click DeveloperAids", 120);
            string screen = play.Screen();
            // The panel prints each input map with its on/off state in colour tags.
            Assert.Contains("DeveloperPanel/RewiredMaps: <color=#FFEB04FF>Gameplay: <color=#00FF00FF>True", screen);
            Assert.Contains("scenes: Title, BG_Camera, BG_SceneManager, BG_Stage0, BG_Camera, BG_Stage1", screen);
            Assert.Contains("display: 1280x720 Windowed", screen);

            play.Run("130 key F3\n140 click ControllerApplet", 150);
            // F3 switches the display to full-screen window at 1920x1080, and the controller
            // applet button only logs that it is not supported on this platform.
            Assert.Contains("display: 1920x1080 FullScreenWindow", play.Screen());
            Assert.Contains("Error: Button not supported on this platform.", play.Log());
            play.Run("160 key F3", 170);
            // A second F3 puts the display back to the 1280x720 window.
            Assert.Contains("display: 1280x720 Windowed", play.Screen());
        }
    }
}
