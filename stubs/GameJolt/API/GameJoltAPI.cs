// Stand-in for GameJolt.API.GameJoltAPI (Game Jolt API package): the signed-in user, and the pump that delivers the in-process server's answers each frame.
using GameJolt.API.Objects;

namespace GameJolt.API
{
    public class GameJoltAPI : Core.MonoSingleton<GameJoltAPI>
    {
        public bool HasSignedInUser
        {
            get { return Server.user != null; }
        }

        public User CurrentUser
        {
            get { return Server.user; }
        }

        /// <summary>
        /// For tests: empties the score tables, locks every trophy, signs out and drops unanswered requests.
        /// </summary>
        public static void ResetServer()
        {
            Server.Reset();
        }

        private void Update()
        {
            Server.Deliver();
        }
    }
}
