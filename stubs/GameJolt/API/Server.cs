// Stand-in for the Game Jolt web service (Game Jolt API package's server side): score tables, trophies and one user, in memory for this process; answers arrive a frame later, as from a network.
using System;
using System.Collections.Generic;
using GameJolt.API.Objects;
using UnityEngine;

namespace GameJolt.API
{
    internal static class Server
    {
        internal const string UserVariable = "PROGRAM_GAMEJOLT_USER";

        private static readonly Dictionary<int, List<Score>> tables = new Dictionary<int, List<Score>>();
        private static readonly HashSet<int> unlockedTrophies = new HashSet<int>();
        private static readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

        internal static User user;

        internal static void Reset()
        {
            tables.Clear();
            unlockedTrophies.Clear();
            pending.Clear();
            user = null;
        }

        /// <summary>
        /// Runs the request on a later frame (from GameJoltAPI's Update), after the given frames.
        /// </summary>
        internal static void Request(Action request, int frames = 1)
        {
            _ = GameJoltAPI.Instance;
            pending.Add(new KeyValuePair<int, Action>(Engine.frameCount + frames - 1, request));
        }

        internal static void Deliver()
        {
            List<KeyValuePair<int, Action>> due = pending.FindAll(p => p.Key < Engine.frameCount);
            pending.RemoveAll(p => p.Key < Engine.frameCount);
            foreach (KeyValuePair<int, Action> request in due)
            {
                request.Value();
            }
        }

        internal static List<Score> Table(int table)
        {
            if (!tables.TryGetValue(table, out List<Score> scores))
            {
                scores = new List<Score>();
                tables[table] = scores;
            }
            return scores;
        }

        internal static bool TrophyUnlocked(int id)
        {
            return unlockedTrophies.Contains(id);
        }

        internal static void UnlockTrophy(int id)
        {
            unlockedTrophies.Add(id);
        }

        /// <summary>
        /// Signs in the user named in PROGRAM_GAMEJOLT_USER; false when it is not set.
        /// </summary>
        internal static bool SignIn()
        {
            string name = Environment.GetEnvironmentVariable(UserVariable);
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            user = new User(1, name);
            return true;
        }

        internal static void SignOut(User signingOut)
        {
            if (user == signingOut)
            {
                user = null;
            }
        }
    }
}
