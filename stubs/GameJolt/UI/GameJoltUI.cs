// Stand-in for GameJolt.UI.GameJoltUI (Game Jolt API package's sign-in window): "signs in" the user named in the environment variable PROGRAM_GAMEJOLT_USER once the window has been open a second; without it the sign-in fails.
using System;
using GameJolt.API;

namespace GameJolt.UI
{
    public class GameJoltUI : API.Core.MonoSingleton<GameJoltUI>
    {
        public void ShowSignIn()
        {
            ShowSignIn(null, null);
        }

        /// <summary>
        /// signedIn gets whether sign-in worked; userFetched gets true after a sign-in (not called on failure).
        /// </summary>
        public void ShowSignIn(Action<bool> signedIn, Action<bool> userFetched)
        {
            // The window stays open a second, as long as a player takes to fill or dismiss it.
            Server.Request(() =>
            {
                bool success = Server.SignIn();
                signedIn?.Invoke(success);
                if (success)
                {
                    userFetched?.Invoke(true);
                }
            }, 60);
        }
    }
}
