/*
 * Opens the SteamLeaderboardCurrent entry of OpenURL when pressed.
 */
using UnityEngine;

public class ButtonOutputOpenLeaderboard : ButtonOutput
{
    public override void OnButtonPress()
    {
        OpenURL.Open(OpenURL.URL.SteamLeaderboardCurrent);
    }
}
