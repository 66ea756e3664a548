// Stand-in for UnityEngine.QualitySettings (Unity engine): the vertical-sync setting, kept as set.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }
}
