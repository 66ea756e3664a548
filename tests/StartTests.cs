using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The host starts the game from its first scene and plays it into a stage.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void LoadingBarLeadsToTheSplashWhoseSkipShowsTheFirstPage()
        {
            Play play = Play.Start();
            play.Run("", 100);
            Assert.Contains("scenes: Loading", play.Screen());

            play.Run("400 press SkipDelays", 500);
            string screen = play.Screen();
            Assert.Contains("scenes: Intro", screen);
            Assert.Contains("selected: GameJoltSignIn", screen);
            Assert.Contains("Jukebox: playing music", play.Log());
        }

        [Fact]
        public void MenusLeadIntoAStageWithItsHudAndFirstWave()
        {
            Play play = Play.Start();
            play.Run("400 press SkipDelays\n500 click PlayAsGuest\n570 press UISubmit\n650 press UISubmit\n730 press UISubmit", 900);
            string screen = play.Screen();
            Assert.Contains("scenes: Gameplay", screen);
            Assert.Contains("TopRight/Score: 0", screen);
            Assert.Contains("WAVE 1", screen);
        }

        [Fact]
        public void HoldingMoveMovesThePlayer()
        {
            Play play = Play.Start("Gameplay");
            play.Run("", 100);
            float start = Player.instance.transform.position.x;
            play.Run("101 hold MoveH", 160);
            Assert.True(Player.instance.transform.position.x > start + 3f);
        }
    }
}
