using System.Collections.Generic;

/// <summary>
/// Rival scores to tease the player with, per leaderboard: the global best from Game Jolt. Game
/// Jolt has no friends board, so the friend score stays 0.
/// </summary>
public static class Teasers
{
    public class TeaserScore
    {
        public int friendScore;
        public int globalScore;
        public string friendUsername = "";
        public string globalUsername = "";
    }

    private const string guestPrefix = "Guest_";
    // Guest names carry a long device id; the leaderboard also cuts them to this length.
    private const int guestNameLength = 11;

    private static Dictionary<int, TeaserScore> teasersByLeaderboard = new Dictionary<int, TeaserScore>();

    /// <summary>
    /// Asks Game Jolt for the current stage's top score and returns what is known so far. Never
    /// null: with no data both scores are 0.
    /// </summary>
    public static TeaserScore GetTeaser()
    {
        if (!App.PlatformUsesGameJolt())
        {
            return new TeaserScore();
        }

        int leaderboardID = App.difficultyConfig.GetGameJoltLeaderboardID();
        GameJolt.API.Scores.Get(scores => DownloadedTopScore(leaderboardID, scores), leaderboardID, 1);

        TeaserScore teaser;
        if (teasersByLeaderboard.TryGetValue(leaderboardID, out teaser))
        {
            return teaser;
        }

        return new TeaserScore();
    }

    private static void DownloadedTopScore(int leaderboardID, GameJolt.API.Objects.Score[] scores)
    {
        // A failed download keeps the teaser from the last one.
        if (scores == null || scores.Length == 0)
        {
            return;
        }

        string name = scores[0].PlayerName;
        if (name.StartsWith(guestPrefix) && name.Length > guestNameLength)
        {
            name = name.Remove(guestNameLength);
        }

        TeaserScore teaser = new TeaserScore();
        teaser.globalScore = scores[0].Value;
        teaser.globalUsername = name;
        teasersByLeaderboard[leaderboardID] = teaser;
    }
}
