using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Draws a page of ten leaderboard rows. The static calls go to the display shown most recently;
/// scores come from GameJoltScript on Game Jolt builds.
/// </summary>
public class LeaderboardDisplay : MonoBehaviour
{
    private static LeaderboardDisplay instance;

    /// <summary>
    /// Friends and Personal are Steam boards. Game Jolt has only the global board.
    /// </summary>
    public enum Mode
    {
        Global,
        Friends,
        Personal
    }

    public static Mode currentMode;

    private static int pageNumber;
    private static bool scoresDownloaded;

    private const int rowsPerPage = 10;
    // Game Jolt downloads the top 100 scores: ten pages.
    private const int numberOfPages = 10;
    private const string locKey_Downloading = "LEADERBOARD_Downloading";
    private const string locKey_Error = "LEADERBOARD_Error";

    [Header("Rows")]
    [SerializeField] private Text[] rankTexts;
    [SerializeField] private Text[] nameTexts;
    [SerializeField] private Text[] scoreTexts;

    [Header("Status")]
    [Tooltip("Shows that scores are downloading or failed; hidden otherwise.")]
    [SerializeField] private Text statusText;

    private void OnEnable()
    {
        instance = this;
    }

    public static Mode GetNextMode()
    {
        if (App.PlatformUsesGameJolt())
        {
            return Mode.Global;
        }

        return (Mode)(((int)currentMode + 1) % System.Enum.GetValues(typeof(Mode)).Length);
    }

    public static void SwitchToNextMode()
    {
        currentMode = GetNextMode();
    }

    /// <summary>
    /// Downloads the board for the current stage and shows its first page when it arrives. Its top
    /// score is fetched too, for the next TeaserDisplay to show.
    /// </summary>
    public static void DisplayScores(Mode mode)
    {
        currentMode = mode;
        scoresDownloaded = false;

        if (!App.PlatformUsesGameJolt())
        {
            Error();
            return;
        }

        WaitingForDownload(true);
        GameJoltScript.DownloadScores();
        Teasers.GetTeaser();
    }

    public static void ShowNextPage()
    {
        pageNumber = Mathf.Min(pageNumber + 1, numberOfPages - 1);
        ShowPageOfDownloadedScores();
    }

    public static void ShowPreviousPage()
    {
        pageNumber = Mathf.Max(pageNumber - 1, 0);
        ShowPageOfDownloadedScores();
    }

    public static void ResetPageNumber()
    {
        pageNumber = 0;
    }

    /// <summary>
    /// Redraws from the last download; does nothing until a download has succeeded.
    /// </summary>
    public static void ShowPageOfDownloadedScores()
    {
        if (!scoresDownloaded)
        {
            return;
        }

        GameJoltScript.DisplayScores();
    }

    public static int GetInitialIndexOfCurrentPage()
    {
        return pageNumber * rowsPerPage;
    }

    /// <summary>
    /// The current player's rows are yellow. Game Jolt rows carry no extra text.
    /// </summary>
    public static void DisplayScore(int row, int rank, string name, int score, bool isCurrentUser, bool hasExtraText)
    {
        if (instance == null) { return; }

        Color colour = isCurrentUser ? ColourManager.monoYellow : ColourManager.monoWhite;
        instance.SetRow(row, rank + ".", name, EggTools.EggHelper.DisplayLargeNumberWithCommas(score), colour);
    }

    /// <summary>
    /// A rank with no score yet: its number and dashes.
    /// </summary>
    public static void DisplayEmptyEntry(int row, int globalIndex)
    {
        if (instance == null) { return; }

        instance.SetRow(row, (globalIndex + 1) + ".", "--", "--", ColourManager.monoGreyBeige);
    }

    /// <summary>
    /// Waiting blanks the rows and shows the downloading note. The end of waiting is only reported
    /// for a successful download.
    /// </summary>
    public static void WaitingForDownload(bool waiting)
    {
        scoresDownloaded = !waiting;
        if (instance == null) { return; }

        if (waiting)
        {
            instance.ClearRows();
        }
        instance.ShowStatus(waiting ? locKey_Downloading : null);
    }

    public static void Error()
    {
        Debug.LogWarning("Leaderboard unavailable.");
        scoresDownloaded = false;
        if (instance == null) { return; }

        instance.ClearRows();
        instance.ShowStatus(locKey_Error);
    }

    private void SetRow(int row, string rank, string name, string score, Color colour)
    {
        rankTexts[row].text = rank;
        nameTexts[row].text = name;
        scoreTexts[row].text = score;
        rankTexts[row].color = colour;
        nameTexts[row].color = colour;
        scoreTexts[row].color = colour;
    }

    private void ClearRows()
    {
        for (int i = 0; i < rankTexts.Length; i++)
        {
            SetRow(i, "", "", "", ColourManager.monoWhite);
        }
    }

    /// <summary>
    /// A null key hides the status text.
    /// </summary>
    private void ShowStatus(string locKey)
    {
        if (statusText == null) { return; }

        statusText.gameObject.SetActive(locKey != null);
        if (locKey != null)
        {
            statusText.text = LocalizationManager.GetTranslation(locKey);
        }
    }
}
