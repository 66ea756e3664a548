// Stand-in for the TMPro namespace (TextMesh Pro package): RobotModStatsDisplay.cs imports it but uses none of its types; C# needs a type in a namespace for `using TMPro;` to compile.
namespace TMPro
{
    internal static class TMPNamespace
    {
    }
}
