// Stand-in for UnityEngine.SystemInfo (Unity engine): a fixed device identifier.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return "0000000000000000000000000000000000000000"; }
        }
    }
}
