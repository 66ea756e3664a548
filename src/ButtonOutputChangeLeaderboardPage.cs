/*
 * Moves the leaderboard display one page forward or back, or back to the first page, depending on
 * the inspector setting.
 */
using UnityEngine;

public class ButtonOutputChangeLeaderboardPage : ButtonOutput
{
    [SerializeField] private Change change;

    private enum Change
    {
        Next, Previous, Start
    }

    public override void OnButtonPress()
    {
        switch(change)
        {
            case Change.Next:
                LeaderboardDisplay.ShowNextPage();
                break;

            case Change.Previous:
                LeaderboardDisplay.ShowPreviousPage();
                break;

            // Resets to the first page and redraws from the scores already downloaded, without
            // fetching them again.
            case Change.Start:
                LeaderboardDisplay.ResetPageNumber();
                LeaderboardDisplay.ShowPageOfDownloadedScores();
                break;

            default:
                LeaderboardDisplay.ShowNextPage();
                break;
        }
    }
}
