/*
 * Maps a fixed set of link kinds to web addresses and opens them. Open rejects NONE, reports the
 * link kind to analytics, resolves the address through GetURLAsString, and then routes it through
 * OpenInSteam or OpenInWebBrowser depending on platform; both end in Application.OpenURL. Most
 * kinds map straight to a constant. Two are resolved at call time: the current leaderboard follows
 * the active difficulty, and resolving the review link records that the player reviewed the game.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour
{
    public const string url_Homepage = "https://www.gamedev.example/";
    public const string url_ItchioPage = "https://gamedev-itch.example/";
    public const string url_SteamPage = "https://store.steampowered.com/developer/gamedev";
    public const string url_SteamLeaderboard_Easy = "https://steamcommunity.com/stats/APP_ID/leaderboards/LEADERBOARD_ID_EASY";
    public const string url_SteamLeaderboard_Normal = "https://steamcommunity.com/stats/APP_ID/leaderboards/LEADERBOARD_ID_NORMAL";
    public const string url_SteamLeaderboard_Hard = "https://steamcommunity.com/stats/APP_ID/leaderboards/LEADERBOARD_ID_HARD";
    public const string url_ReviewGame_itchio = "https://gamedev-itch.example/ghost-grab-3000/rate?source=game";
    public const string url_ReviewGame_Steam = "https://store.steampowered.com/recommended/recommendgame/APP_ID";
    public const string url_MyGames_itchio = "https://gamedev-itch.example/";
    public const string url_MyGames_Steam = "https://store.steampowered.com/publisher/gamedev";
    public const string url_SteamWishlist = "https://store.steampowered.com/app/APP_ID/Ghost_Grab_3000/";
    public const string url_MailingList = "http://eepurl.com/MAILING_LIST_ID";

    public enum URL
    {
        NONE,
        Homepage,
        SteamPage,
        ItchioPage,
        SteamLeaderboardCurrent,
        SteamLeaderboardEasy,
        SteamLeaderboardNormal,
        SteamLeaderboardHard,
        ReviewGame,
        MyGames,
        SteamWishlist,
        MailingList
    }

    public static void Open(URL url)
    {
        // NONE is logged as an error, and nothing is opened or reported to analytics.
        if(url == URL.NONE)
        {
            Debug.LogError("URL type is NONE.");
            return;
        }

        // The analytics event receives the enum member name, such as "SteamWishlist", not the
        // resolved address.
        Analytics.OpenedURL(url.ToString());
        string urlAsString = GetURLAsString(url);

        if (App.PlatformIsSteam())
        {
            OpenInSteam(urlAsString);
        }
        else
        {
            OpenInWebBrowser(urlAsString);
        }
    }

    static void OpenInWebBrowser(string url)
    {
        Application.OpenURL(url);
    }

    static void OpenInSteam(string url)
    {
        OpenInWebBrowser(url);
    }

    /// <summary>
    /// Any value without a case, including NONE if it got this far, falls back to the homepage
    /// address.
    /// </summary>
    private static string GetURLAsString(URL url)
    {
        switch (url)
        {
            case URL.Homepage:
                return url_Homepage;

            case URL.ItchioPage:
                return url_ItchioPage;

            case URL.SteamPage:
                return url_SteamPage;

            // This is the only leaderboard case that depends on game state; the three
            // fixed-difficulty cases return their constants directly.
            case URL.SteamLeaderboardCurrent:
                return GetCurrentSteamLeaderboardURL();

            case URL.SteamLeaderboardEasy:
                return url_SteamLeaderboard_Easy;

            case URL.SteamLeaderboardNormal:
                return url_SteamLeaderboard_Normal;

            case URL.SteamLeaderboardHard:
                return url_SteamLeaderboard_Hard;

            case URL.ReviewGame:
                return GetReviewGameURL();

            case URL.MyGames:
                return GetMyGamesURL();

            case URL.SteamWishlist:
                return url_SteamWishlist;

            case URL.MailingList:
                return url_MailingList;
        }

        return url_Homepage;
    }

    /// <summary>
    /// Picks the leaderboard that matches App.difficultyConfig. Any difficulty other than Easy,
    /// Normal or Hard is logged as an error and gets the Normal board.
    /// </summary>
    private static string GetCurrentSteamLeaderboardURL()
    {
        switch (App.difficultyConfig.difficulty)
        {
            case App.DifficultyMode.Easy:
                return url_SteamLeaderboard_Easy;

            case App.DifficultyMode.Normal:
                return url_SteamLeaderboard_Normal;

            case App.DifficultyMode.Hard:
                return url_SteamLeaderboard_Hard;
        }

        Debug.LogError("Game mode not accounted for.");
        return url_SteamLeaderboard_Normal;
    }

    /// <summary>
    /// Resolving this link has a side effect: App.reviewedGame is set and written into the save
    /// cache through SaveManager before the page opens. That call only updates the cache, so the
    /// flag reaches disk on a later sync.
    /// </summary>
    private static string GetReviewGameURL()
    {
        App.reviewedGame = true;
        SaveManager.SaveReviewedGame();
        
        return url_ReviewGame_itchio;
    }

    private static string GetMyGamesURL()
    {
        return url_MyGames_itchio;
    }
}
