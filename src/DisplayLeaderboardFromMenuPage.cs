/*
 * Lets a menu page show the leaderboard for the currently selected mode.
 */
using UnityEngine;

public class DisplayLeaderboardFromMenuPage : MonoBehaviour
{
    public void DisplayLeaderboard()
    {
        LeaderboardDisplay.DisplayScores(LeaderboardDisplay.currentMode);
    }
}
