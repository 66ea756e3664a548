// Stand-in for UnityEngine.Space (Unity engine): the frame that Transform.Rotate turns in.
namespace UnityEngine
{
    public enum Space
    {
        Self = 1
    }
}
