/*
 * Checks that progress persists between runs and that the Game Jolt online features work. Most
 * tests boot the game, drive menus with input scripts, quit, and boot again from the same data
 * folder to see what came back. The online tests pass a user name to Play.Start, seed the
 * leaderboard server with scores, and read results from the log and the screen.
 * RunUntilGameOverMenu lets a run play out until its menu shows. SaveWith builds a save folder
 * from bare JSON entries.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Progress kept in the save file across runs, and the Game Jolt leaderboards, trophies and
    /// sign-in.
    /// </summary>
    public class ProgressTests
    {
        // From the title's main menu (frame 61): Play, the first stage, which opens the robot shop.
        private const string toShop = "100 press UISubmit\n180 press UISubmit\n";

        [Fact]
        public void CoinsHighScoreAndABoughtModComeBackOnTheNextRun()
        {
            // Coins earned in earlier runs; this run buys a mod, scores with a nuke, dies and quits.
            Play first = Play.Start("Title", SaveWith("\"coins\": 150"));
            // The mod is bought at 240, the stage starts at 260, and a nuke at 700 scores points
            // before the run is left to end.
            first.Run(toShop + "240 click Aux1\n260 click StartGame\n700 press Nuke", 700);
            RunUntilGameOverMenu(first);
            int best = HighScore.highScoreEasy;
            Engine.Quit();

            Play second = Play.Start("Title", first.dataFolder);
            second.Run("100 press UISubmit", 150);
            Assert.True(best > 0);
            // The trailing newline makes the score match whole. A best of 120 cannot match a line
            // reading 1200.
            Assert.Contains("StageInfo/Unlocked/BestScore: " + best + "\n", second.Screen());
            second.Run("180 press UISubmit", 260);
            string shop = second.Screen();
            // 150 coins at the start and 30 left means the mod cost 120, and the purchase was
            // saved.
            Assert.Contains("Money/Coins: 30", shop);
            Assert.Contains("Aux1/Equipped: equipped", shop);
        }

        [Fact]
        public void ASaveFromBeforeTheMinimumBuildIsWipedButOneFromItIsKept()
        {
            // A save with build version 7 is wiped on load, so coins read 0 two frames in.
            Play old = Play.Start("Title", SaveWith("\"lastBuildVersion\": 7, \"coins\": 150"));
            old.Run("", 2);
            Assert.Equal(0, Coins.coins);
            Engine.Quit();
            // After quitting, the wiped value has been written back to the save file.
            Assert.Contains("\"coins\": 0", File.ReadAllText(Path.Combine(old.dataFolder, "SaveFile.es3")));

            // The same save with build version 8 keeps its 150 coins.
            Play.Start("Title", SaveWith("\"lastBuildVersion\": 8, \"coins\": 150")).Run("", 2);
            Assert.Equal(150, Coins.coins);
        }

        [Fact]
        public void OptionsChangedAndKeptByTheQuitButtonComeBackOnTheNextRun()
        {
            Play first = Play.Start("Title");
            // Volume is lowered by a one-frame left push on UIHorizontal while MasterVolume is
            // selected. The settings are saved by leaving through Back and then Quit.
            first.Run("100 click Options\n160 click ControlIcons\n170 click CursorBehaviour\n180 click MasterVolume\n181 axis UIHorizontal -1\n182 axis UIHorizontal 0\n210 click Back\n280 click Quit", 290);
            float volume = AppSettings.volumeMaster;
            int cursor = AppSettings.cursorHideBehaviour;
            AppSettings.ControllerStyle style = AppSettings.controllerStyle;
            // Volume below 1 shows the push took effect.
            Assert.True(volume < 1f);

            // A new game from the same folder must load all three settings unchanged, and the
            // Options page must show them.
            Play second = Play.Start("Title", first.dataFolder).Run("100 click Options", 150);
            Assert.Equal(volume, AppSettings.volumeMaster);
            Assert.Equal(cursor, AppSettings.cursorHideBehaviour);
            Assert.Equal(style, AppSettings.controllerStyle);
            Assert.Contains("ControlIcons/IconPreview: <Xbox_Submit>", second.Screen());
            Assert.Contains("CursorBehaviour/CursorIcon: <Cursor_Unlocked>", second.Screen());
        }

        [Fact]
        public void TheFullScreenChoiceComesBackAtTheNextStart()
        {
            Play first = Play.Start("Title");
            first.Run("100 click Options\n160 click FullScreen", 170);
            Engine.Quit();

            Play second = Play.Start("Loading", first.dataFolder).Run("", 5);
            // The second boot starts in windowed 1920x1080.
            Assert.Contains("display: 1920x1080 Windowed", second.Screen());
        }

        [Fact]
        public void TheChosenLanguageComesBackOnTheNextRun()
        {
            Play first = Play.Start("Title");
            first.Run("100 click Options\n160 click LanguageSelect\n170 click Japanese", 180);
            Engine.Quit();

            Play second = Play.Start("Title", first.dataFolder).Run("", 70);
            // Seventy frames into the second run, the main menu's Play label is already in the
            // chosen language.
            Assert.Contains("MainMenu/Items/Play/Label: プレイ", second.Screen());
        }

        [Fact]
        public void TheSignedInPlayersGameOverScoreIsOnTheLeaderboardPageWhichPagesAndSwitchesMode()
        {
            Play play = Play.Start("Title", null, "alice");
            // Eleven rival scores, from 1000 up to 11000, on the first stage's board.
            for (int i = 1; i <= 11; i++)
            {
                // Other players' scores on the first stage's board.
                GameJolt.API.Scores.Add(1000 * i, "", "Rival" + i, Host.Assets.difficultyConfigs[0].GetGameJoltLeaderboardID(), "", null);
            }
            // Signs in through three UISubmit presses, then a nuke at 1450 scores before the run
            // ends.
            play.Run("100 click GameJoltAccount\n200 press UISubmit\n280 press UISubmit\n360 press UISubmit\n1450 press Nuke", 1450);
            int gameOverFrame = RunUntilGameOverMenu(play), score = HighScore.highScoreEasy;
            play.Run(gameOverFrame + 1 + " click Title\n" + (gameOverFrame + 200) + " click Leaderboards\n" + (gameOverFrame + 300) + " click NextPage", gameOverFrame + 310);
            string secondPage = play.Screen();
            // Row 2 of the second page is rank 12, so the own score ranks below all eleven rivals.
            // A page holds ten rows.
            Assert.Contains("Row2/Rank: 12.\nFrontEnd/Leaderboards/Board/Row2/Name: alice\nFrontEnd/Leaderboards/Board/Row2/Score: " + score + "\n", secondPage);
            // The player's own name is shown in yellow.
            Assert.Equal(ColourManager.monoYellow, Play.Find("Row2").transform.Find("Name").GetComponent<Text>().color);
            Assert.Contains("Teaser/Username: Rival11", secondPage);

            play.Run(gameOverFrame + 320 + " press LeaderboardMode", gameOverFrame + 340);
            // After switching mode, Rival11 (11000) is first on the board.
            Assert.Contains("Row1/Name: Rival11", play.Screen());
        }

        [Fact]
        public void AGuestsGameOverScoreGoesOnTheBoardUnderTheShortGuestNameMarkedAsTheirs()
        {
            Play play = Play.Start("Gameplay");
            RunUntilGameOverMenu(play);
            // With no sign-in, the score goes on the board under the guest name, in row 1.
            Assert.Contains("Leaderboard/Row1/Name: Guest_00000\n", play.Screen());
            Assert.Equal(ColourManager.monoYellow, Play.Find("Row1").transform.Find("Name").GetComponent<Text>().color);
        }

        [Fact]
        public void AnAchievementUnlockedWhileSignedInUnlocksItsTrophyButNotForAGuest()
        {
            // Buying a first mod unlocks Unlock_OneMod, whose trophy is 1000 + its index.
            Play signedIn = Play.Start("Title", SaveWith("\"coins\": 150"), "carol");
            // Signs in, then buys the first mod at 340.
            signedIn.Run("100 click GameJoltAccount\n200 press UISubmit\n280 press UISubmit\n340 click Aux1", 350);
            Assert.Contains("GameJolt Trophy unlocked! 1001", signedIn.Log());

            Play guest = Play.Start("Title", SaveWith("\"coins\": 150"));
            // The guest buys the same mod, which logs the achievement but no trophy.
            guest.Run(toShop + "240 click Aux1", 250);
            Assert.Contains("Achievement unlocked: Unlock_OneMod", guest.Log());
            Assert.DoesNotContain("Trophy", guest.Log());
        }

        [Fact]
        public void SigningInFromTheSplashReturnsToTheMenuWhoseButtonThenSignsOut()
        {
            Play play = Play.Start("Loading", null, "dave");
            // The splash is skipped at 400; UISubmit at 430 confirms the sign-in.
            play.Run("400 press SkipDelays\n430 press UISubmit", 500);
            Assert.Contains("Sign-in successful", play.Log());
            Assert.Contains("GameJoltAccount/Label: Sign Out of Game Jolt", play.Screen());

            // The same button now signs out, and its label changes back.
            play.Run("520 click GameJoltAccount", 530);
            Assert.Contains("GameJoltAccount/Label: Sign In to Game Jolt", play.Screen());
            Assert.False(GameJoltScript.HasSignedInUser());
        }

        [Fact]
        public void WithNoUserSetTheSignInIsRefused()
        {
            Play play = Play.Start("Title");
            // With no user set, clicking the button logs a failure and returns selection to Play.
            play.Run("100 click GameJoltAccount", 170);
            Assert.Contains("Sign-in failed", play.Log());
            Assert.Contains("selected: Play", play.Screen());
            Assert.Contains("GameJoltAccount/Label: Sign In to Game Jolt", play.Screen());
        }

        /// <summary>
        /// Runs on until the run has ended and the game-over menu shows; returns the frame.
        /// </summary>
        private static int RunUntilGameOverMenu(Play play)
        {
            // Runs in 30-frame steps, so the returned frame can be up to 30 frames after the menu
            // appeared.
            do
            {
                play.Run("", Time.frameCount + 30);
            }
            while (Play.Find("Retry") == null && Time.frameCount < 8000);
            return Time.frameCount;
        }

        private static string SaveWith(string entries)
        {
            // Wraps the entries in braces to make a one-object JSON save.
            return Play.FolderWithSave("{" + entries + "}");
        }
    }
}
