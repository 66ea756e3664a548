// Stand-in for UnityEngine.ParticleSystemStopAction (Unity engine): what a particle system does when it stops.
namespace UnityEngine
{
    public enum ParticleSystemStopAction
    {
        None,
        Disable,
        Destroy,
        Callback
    }
}
