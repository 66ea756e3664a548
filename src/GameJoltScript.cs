using UnityEngine;
using System.Collections.Generic;
using I2.Loc;
using GameJolt.UI;
using GameJolt.API.Core;
using GameJolt.API.Objects;

/// <summary>
/// Static facade over the Game Jolt API for leaderboards, trophies and sign-in; callers reach it
/// through static methods, so it relies on one instance having run Awake.
/// </summary>
public class GameJoltScript : MonoBehaviour
{
    public static GameJoltScript instance; //public reference to this instance of this object so it can be accessed by methods below

    public static string leaderboardName = ""; //a copy is kept herem duplicating info in App.appConfig so we can keep track of whether we've loaded the correct leaderboard into memory or not.
    private static string guestName;
    private const string guestNameString = "Guest_";
    private const int numberOfScoresToDownload = 100;
    private static GameJolt.API.Objects.Score[] scoreList;

    private void Awake()
    {
        instance = this;

        // Must run before any score post or leaderboard display, since both the guest post and
        // current-user matching read guestName.
        guestName = GetLeaderboardGuestName();
        Debug.Log("GameJolt guest ID = " + guestName);
    }

    public static void PostScoreToLeaderboard(int _score, int _waveFriendly)
    {
        Debug.Log("Preparing to post Score " + _score + " / Wave " + _waveFriendly);
        // Captured before the async post so the failure callback reports the difficulty the score
        // was posted under, even if the setting changes meanwhile.
        var difficulty = App.difficultyConfig.difficulty;

        try
        {
            int leaderboardID = App.difficultyConfig.GetGameJoltLeaderboardID();
            // The wave number travels as the extra data string, e.g. wave 12 is sent as "12".
            string extraData = _waveFriendly.ToString();

            //note: would be more efficient to cache this check into a variable at startup, because it won't change over the course of a playthrough.
            if (HasSignedInUser())
            {
                // Signed-in users post under their account; the other branch posts under the
                // device guest name instead.
                GameJolt.API.Scores.Add(_score, // Your score value (e.g. 2500)
                _score.ToString(), // Text based score (e.g. "2500 Points").
                leaderboardID, // The table ID (0 for primary table)
                extraData, // Extra data (i.e. "2500,768843,0,73,0")
                (bool success) =>
                {
                    Debug.Log($"Score Add {(success ? "Successful" : "Failed")}.");

                    if (!success)
                        ErrorPostingScore(_score, _waveFriendly, difficulty);
                }
            );
            }
            else
            {
                GameJolt.API.Scores.Add(_score, // Your score value (e.g. 2500)
                _score.ToString(), // Text based score (e.g. "2500 Points").
                guestName, // The name of the guest
                leaderboardID, // The table ID (0 for primary table)
                extraData, // Extra data (i.e. "2500,768843,0,73,0")
                (bool success) =>
                {
                    Debug.Log($"Score Add {(success ? "Successful" : "Failed")}.");

                    if (!success)
                        ErrorPostingScore(_score, _waveFriendly, difficulty);
                }
            );
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Error happened! " + e.Message);
            Debug.LogException(e);

            ErrorPostingScore(_score, _waveFriendly, difficulty);
        }
    }

    private static void ErrorPostingScore(int score, int waveFriendly, App.DifficultyMode difficulty)
    {
        LeaderboardDisplay.Error();
    }

    public static void DownloadScores()
    {
        int leaderboardID = App.difficultyConfig.GetGameJoltLeaderboardID();
        // Asks for at most 100 entries, so ranks beyond that show as empty rows.
        GameJolt.API.Scores.Get(DownloadedScores, leaderboardID, numberOfScoresToDownload);
    }

    private static void DownloadedScores(GameJolt.API.Objects.Score[] _scoreList)
    {
        // Stored before the null check, so a failed download leaves scoreList null and a later
        // DisplayScores call would throw.
        scoreList = _scoreList;

        if (scoreList == null)
        {
            Debug.LogError("Score list is null.");
            LeaderboardDisplay.Error();
            return;
        }

        LeaderboardDisplay.WaitingForDownload(false);
        // A fresh download always starts from the first page.
        LeaderboardDisplay.ResetPageNumber();

        DisplayScores(); //send success features to display it
    }

    public static void DisplayScores()
    {
        // Fills exactly ten rows per page; rows past the end of the downloaded list are drawn
        // empty rather than skipped.
        int initialIndex = LeaderboardDisplay.GetInitialIndexOfCurrentPage();

        for (int i = 0; i < 10; i++)
        {
            int fullLeaderboardIndex = i + initialIndex; //i is the index for the entry in the displayed menu - fullLeaderboardIndex is the index for the real leaderboard
            if (fullLeaderboardIndex < scoreList.Length) //true if the numbere of scores we've downloaded is enough to populate this menu entry
                DisplayLeaderboardEntry(scoreList[fullLeaderboardIndex], i, fullLeaderboardIndex);
            else
                LeaderboardDisplay.DisplayEmptyEntry(i, fullLeaderboardIndex);
        }

    }

    private static void DisplayLeaderboardEntry(GameJolt.API.Objects.Score entry, int index, int globalRank)
    {
        bool isCurrentUser = EntryIsCurrentUser(entry);
        bool hasExtraText = false;
        string playerName = entry.PlayerName; //guest name always getspassed in as the "entry.PlayerName"
        // Cuts guest names to 11 characters, i.e. "Guest_" plus five more, e.g. "Guest_123abcdef"
        // becomes "Guest_123ab".
        if (playerName.Contains(guestNameString) && playerName.Length > 11)
            playerName = playerName.Remove(11); //remove the device code (Guest_123abc etc) as too long. players still have unique guest IDs, and have that stored on gamerjolt webpage.
        int scoreValue = entry.Value;

        // Ranks are shown 1-based while list indices are 0-based.
        LeaderboardDisplay.DisplayScore(index, globalRank + 1, playerName, scoreValue, isCurrentUser, hasExtraText);
    }

    private static bool EntryIsCurrentUser(GameJolt.API.Objects.Score entry)
    {
        // Signed-in users match on user ID; guests match on the full, untrimmed guest name, so
        // trimming for display doesn't affect highlighting.
        if (HasSignedInUser())
        {
            //all logged in player leaderboard entries/scores of current user for current leaderboard will show highlighted, due to this check.
            return entry.UserID == GameJolt.API.Core.MonoSingleton<GameJolt.API.GameJoltAPI>.Instance.CurrentUser.ID;
        }
        else
        {
            //all logged out player leaderboard entries/scores of current user for current leaderboard will show highlighted, due to this check.
            return entry.PlayerName == guestName;
        }
    }

    public static void UnlockTrophy(int trophyID)
    {
        // Guests never fetch or unlock trophies.
        if (!GameJolt.API.Core.MonoSingleton<GameJolt.API.GameJoltAPI>.Instance.HasSignedInUser) //if user isn't signed in, don't unlock trophies
            return;

        GameJolt.API.Trophies.Get(trophyID, GotTrophy);
    }

    private static void GotTrophy(GameJolt.API.Objects.Trophy t)
    {
        // Already-unlocked trophies are skipped so no unlock request is repeated.
        if (t.Unlocked)
            return;

        GameJolt.API.Trophies.Unlock(t.ID, success =>
        {
            if (success)
                Debug.Log("GameJolt Trophy unlocked! " + t.ID);
            else
                Debug.LogError("GameJolt Trophy unlock failed - " + t.ID);
        });
    }

    public static void SignInSimple()
    {
        MonoSingleton<GameJoltUI>.Instance.ShowSignIn();
    }

    public static void SignInWithCallbacks()
    {
        MonoSingleton<GameJoltUI>.Instance.ShowSignIn((bool signInSuccess) =>
        {
            Debug.Log($"Sign-in {(signInSuccess ? "successful" : "failed or user's dismissed the window")}");

            // Runs on success and on dismissal alike, so the menu hidden before sign-in always
            // comes back.
            MenuPageManager.instance.ChangePageToPage(GetFallbackPage());

        }, null);
    }

    public static void SignOut()
    {
        if (MonoSingleton<GameJolt.API.GameJoltAPI>.Instance.CurrentUser == null)
            return;
        MonoSingleton<GameJolt.API.GameJoltAPI>.Instance.CurrentUser.SignOut();
    }

    public static bool HasSignedInUser()
    {
        // Any exception from the API singleton counts as signed out, so callers can treat this as
        // a plain bool.
        try
        {
            return MonoSingleton<GameJolt.API.GameJoltAPI>.Instance.HasSignedInUser;
        }
        catch (System.Exception e)
        {
            Debug.LogError("Error happened! " + e.Message);
            Debug.LogException(e);

            return false;
        }
    }

    /// <summary>
    /// Prefers the title screen, then the splash screen; returns null if neither exists.
    /// </summary>
    private static MenuPage GetFallbackPage()
    {
        if (TitleScreen.instance != null)
            return TitleScreen.instance.GetInitialPage();

        if (SplashScreen.instance != null)
            return SplashScreen.instance.GetInitialPage();

        Debug.LogError("No suitable fallback page.");
        return null;
    }

    private string GetLeaderboardGuestName()
    {
        //Used for special cases
        if (App.appConfig.specialEventBuild)
            return App.appConfig.specialEventGameJoltGuestName;

        // Combines the prefix with the device identifier, so each device gets a stable guest name.
        return (guestNameString + SystemInfo.deviceUniqueIdentifier);
    }
}
