// Stand-in for GameJolt.UI.GameJoltUI (Game Jolt API package's sign-in window): "signs in" the user named in the environment variable PROGRAM_GAMEJOLT_USER a frame later; without it the sign-in fails.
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
            Server.Request(() =>
            {
                bool success = Server.SignIn();
                signedIn?.Invoke(success);
                if (success)
                {
                    userFetched?.Invoke(true);
                }
            });
        }
    }
}
