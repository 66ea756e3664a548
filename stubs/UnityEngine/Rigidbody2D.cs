// Stand-in for UnityEngine.Rigidbody2D (Unity engine): a body the game only looks up; nothing is simulated.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
    }
}
