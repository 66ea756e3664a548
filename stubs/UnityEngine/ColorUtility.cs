// Stand-in for UnityEngine.ColorUtility (Unity engine): colours as hex strings for rich text.
namespace UnityEngine
{
    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color)
        {
            return Byte(color.r) + Byte(color.g) + Byte(color.b);
        }

        private static string Byte(float channel)
        {
            return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255f).ToString("X2");
        }
    }
}
