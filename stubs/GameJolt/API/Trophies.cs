// Stand-in for GameJolt.API.Trophies (Game Jolt API package): the signed-in user's trophies on the in-process server; callbacks come a frame later.
using System;
using GameJolt.API.Objects;

namespace GameJolt.API
{
    public static class Trophies
    {
        /// <summary>
        /// The trophy with its unlocked state; null when nobody is signed in.
        /// </summary>
        public static void Get(int id, Action<Trophy> callback)
        {
            Server.Request(() =>
            {
                callback?.Invoke(Server.user == null ? null : new Trophy { ID = id, Unlocked = Server.TrophyUnlocked(id) });
            });
        }

        /// <summary>
        /// Unlocks the trophy; false when nobody is signed in.
        /// </summary>
        public static void Unlock(int id, Action<bool> callback)
        {
            Server.Request(() =>
            {
                bool signedIn = Server.user != null;
                if (signedIn)
                {
                    Server.UnlockTrophy(id);
                }
                callback?.Invoke(signedIn);
            });
        }
    }
}
