using UnityEngine;

/// <summary>
/// The game's limited palette. Static fields rather than constants, as Color can't be const and
/// inspector defaults read them.
/// </summary>
public static class ColourManager
{
    public static Color monoWhite = new Color(1f, 1f, 1f);
    public static Color monoGreyBeige = new Color(0.72f, 0.68f, 0.6f);
    public static Color monoGreyBrown = new Color(0.42f, 0.37f, 0.33f);
    public static Color monoYellow = new Color(1f, 0.85f, 0.25f);
    public static Color monoOrange = new Color(1f, 0.55f, 0.2f);
    public static Color monoPink = new Color(1f, 0.4f, 0.6f);
    public static Color monoBlue = new Color(0.3f, 0.6f, 1f);

    public const string richTextTagClose = "</color>";

    /// <summary>
    /// E.g. white gives "&lt;color=#FFFFFFFF&gt;".
    /// </summary>
    public static string GetRichTextTagOpen(Color colour)
    {
        return "<color=#" + ToHex(colour.r) + ToHex(colour.g) + ToHex(colour.b) + ToHex(colour.a) + ">";
    }

    private static string ToHex(float channel)
    {
        return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255f).ToString("X2");
    }
}
