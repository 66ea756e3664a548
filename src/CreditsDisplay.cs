/*
 * Shows credits text one page at a time, with a one-based page counter. OnEnable fetches each
 * localised subheader and then renders the current page. Rendering swaps every #TOKEN# placeholder
 * in the inspector-supplied page text for its translation before putting it into the body text.
 * ShowNextPage and ShowPreviousPage only step the index, and ShowCurrentPage wraps it, so
 * navigation loops at both ends. currentPage is not reset on enable, so reopening the credits
 * returns to the last page viewed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsDisplay : MonoBehaviour
{
    public static CreditsDisplay instance;

    [SerializeField] private Text cBodyText;
    [SerializeField] private Text cPageNumber;

    [SerializeField, TextArea] private string[] pageContents;

    /// <summary>
    /// Zero-based index; the page label shows it plus one.
    /// </summary>
    private int currentPage = 0;

    #region Text substitution
    private string subheader_GameDev;
    private string subheader_Music;
    private string subheader_Sound;
    private string subheader_Fonts;
    private string subheader_Localisation;
    private string subheader_Illustration;
    private string subheader_Patreon;

    private string subheader_SpecialThanks;

    private string subheader_ThanksForPlaying;

    // Tokens to replace
    private const string token_GameDev = "#GAMEDEV#";
    private const string token_Music = "#MUSIC#";
    private const string token_Sound = "#SOUND#";
    private const string token_Fonts = "#FONTS#";
    private const string token_Localisation = "#LOCALISATION#";
    private const string token_Illustration = "#ILLUSTRATION#";
    private const string token_Patreon = "#PATREON#";

    private const string token_SpecialThanks = "#SPECIALTHANKS#";

    private const string token_ThanksForPlaying = "#THANKSFORPLAYING#";

    // Loc strings
    private const string locKey_GameDev = "CREDITS_GameDev";
    private const string locKey_Music = "CREDITS_Music";
    private const string locKey_Sound = "CREDITS_Sound";
    private const string locKey_Fonts = "CREDITS_Fonts";
    private const string locKey_Localisation = "CREDITS_Localisation";
    private const string locKey_Illustration = "CREDITS_Illustration";
    private const string locKey_Patreon = "CREDITS_Patreon";

    private const string locKey_SpecialThanks = "CREDITS_SpecialThanks";

    private const string locKey_ThanksForPlaying = "CREDITS_ThanksForPlaying";

    #endregion

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        // Translations are fetched again on every enable and must be in place before
        // ShowCurrentPage substitutes them into the page text.
        subheader_GameDev = I2.Loc.LocalizationManager.GetTranslation(locKey_GameDev);
        subheader_Music = I2.Loc.LocalizationManager.GetTranslation(locKey_Music);
        subheader_Sound = I2.Loc.LocalizationManager.GetTranslation(locKey_Sound);
        subheader_Fonts = I2.Loc.LocalizationManager.GetTranslation(locKey_Fonts);
        subheader_Localisation = I2.Loc.LocalizationManager.GetTranslation(locKey_Localisation);
        subheader_Illustration = I2.Loc.LocalizationManager.GetTranslation(locKey_Illustration);
        subheader_Patreon = I2.Loc.LocalizationManager.GetTranslation(locKey_Patreon);

        subheader_SpecialThanks = I2.Loc.LocalizationManager.GetTranslation(locKey_SpecialThanks);

        subheader_ThanksForPlaying = I2.Loc.LocalizationManager.GetTranslation(locKey_ThanksForPlaying);

        ShowCurrentPage();
    }

    public void ShowNextPage()
    {
        // No bounds check here: with 4 pages, stepping on from index 3 gives 4, which
        // ShowCurrentPage wraps to 0.
        currentPage++;
        ShowCurrentPage();
    }

    public void ShowPreviousPage()
    {
        // Stepping back from index 0 gives -1, which wraps to the last page.
        currentPage--;
        ShowCurrentPage();
    }

    private void ShowCurrentPage()
    {
        // Wrapping must come before both the page-number label and the array index, or a step past
        // either end would index out of range.
        WrapCurrentPageNumber();

        ShowPageNumber();

        // Requires at least one page. With an empty array the wrap leaves the index at 0 or -1,
        // and this throws.
        string content = pageContents[currentPage];

        content = ReplaceTokens(content);

        cBodyText.text = content;
    }

    private string ReplaceTokens(string s)
    {
        // Each token is replaced at every occurrence in the page; a page containing no tokens
        // comes back unchanged.
        s = s.Replace(token_GameDev, subheader_GameDev);
        s = s.Replace(token_Music, subheader_Music);
        s = s.Replace(token_Sound, subheader_Sound);
        s = s.Replace(token_Fonts, subheader_Fonts);
        s = s.Replace(token_Localisation, subheader_Localisation);
        s = s.Replace(token_Illustration, subheader_Illustration);
        s = s.Replace(token_Patreon, subheader_Patreon);

        s = s.Replace(token_SpecialThanks, subheader_SpecialThanks);

        s = s.Replace(token_ThanksForPlaying, subheader_ThanksForPlaying);

        return s;
    }

    private void ShowPageNumber()
    {
        // One-based for display, e.g. index 2 of 5 pages reads "3/5".
        string presentationText = (currentPage + 1).ToString() + "/" + pageContents.Length.ToString();

        cPageNumber.text = presentationText;
    }

    private void WrapCurrentPageNumber()
    {
        // Any index at or past Length goes to 0 and any negative index goes to Length - 1, so a
        // one-step overshoot loops to the other end; in-range indexes are left alone.
        if (currentPage >= pageContents.Length)
        {
            currentPage = 0;
            return;
        }

        if (currentPage < 0)
        {
            currentPage = pageContents.Length - 1;
            return;
        }
    }
}
