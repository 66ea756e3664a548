/*
 * Holds one build's settings as an asset. Other code reads them through App.appConfig: the
 * platform picks the default controller style, and specialEventBuild picks which GameJolt
 * leaderboard a stage posts to.
 */
using UnityEngine;

/// <summary>
/// Per-build settings: the platform, the version numbers and the special build flags.
/// </summary>
public class AppConfig : ScriptableObject
{
    public enum Platform
    {
        GameJolt,
        Steam,
        NintendoSwitch
    }

    /// <summary>
    /// A new asset starts as a GameJolt build until another platform is chosen.
    /// </summary>
    public Platform platform = Platform.GameJolt;

    [Header("Version")]
    public int buildVersion = 1;
    public string buildVersionFriendly = "1.0";
    [Tooltip("Saves recorded by an earlier build version are deleted on load. 0 keeps every save.")]
    public int deleteSaveIfEarlierThanVersion;

    [Header("Special Builds")]
    public bool specialEventBuild;
    public string specialEventGameJoltGuestName;
    public bool trailerBuild;
    public bool trailerBuildWideLogoOnly;
    public bool halloweenBuild;

    [Header("Nintendo Switch")]
    public Vector2Int defaultResolutionSwitch = new Vector2Int(1920, 1080);
}
