using System.Text;

/// <summary>
/// Japanese text reads better with full-width digits, so numbers put into it are converted.
/// </summary>
public static class ReplaceJapaneseNumbers
{
    public static bool IsJapanese()
    {
        return I2.Loc.LocalizationManager.CurrentLanguage == "Japanese";
    }

    /// <summary>
    /// Turns the digits 0-9 into their full-width forms, e.g. "Wave 12" gives "Wave １２".
    /// </summary>
    public static string ReplaceHalfWidthCharacters(string text)
    {
        StringBuilder result = new StringBuilder(text.Length);
        foreach (char c in text)
        {
            result.Append(c >= '0' && c <= '9' ? (char)('０' + (c - '0')) : c);
        }
        return result.ToString();
    }
}
