// Stand-in for UnityEngine.AudioClip (Unity engine): a named sound asset; the host makes silent ones as placeholders for sound and music.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
