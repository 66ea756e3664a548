// Stand-in for GameJolt.API.Scores (Game Jolt API package): posts to and reads the in-process score tables; callbacks come a frame later.
using System;
using System.Collections.Generic;
using System.Linq;
using GameJolt.API.Objects;

namespace GameJolt.API
{
    public static class Scores
    {
        /// <summary>
        /// A score under the signed-in user; fails (false) when nobody is signed in.
        /// </summary>
        public static void Add(int value, string text, int table, string extraData, Action<bool> callback)
        {
            Server.Request(() =>
            {
                User user = Server.user;
                if (user != null)
                {
                    Server.Table(table).Add(new Score { Value = value, Text = text, Extra = extraData, PlayerName = user.Name, UserID = user.ID });
                }
                callback?.Invoke(user != null);
            });
        }

        /// <summary>
        /// A score under a guest name.
        /// </summary>
        public static void Add(int value, string text, string guestName, int table, string extraData, Action<bool> callback)
        {
            Server.Request(() =>
            {
                Server.Table(table).Add(new Score { Value = value, Text = text, Extra = extraData, PlayerName = guestName, UserID = 0 });
                callback?.Invoke(true);
            });
        }

        /// <summary>
        /// The table's best scores first (ties in posting order), at most limit of them.
        /// </summary>
        public static void Get(Action<Score[]> callback, int table, int limit)
        {
            Server.Request(() =>
            {
                List<Score> scores = Server.Table(table);
                callback?.Invoke(scores.OrderByDescending(s => s.Value).Take(limit).ToArray());
            });
        }
    }
}
