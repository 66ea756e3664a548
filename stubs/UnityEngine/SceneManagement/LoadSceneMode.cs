// Stand-in for UnityEngine.SceneManagement.LoadSceneMode (Unity engine): replace every scene, or add one.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }
}
