// Stand-in for UnityEngine.RaycastHit2D (Unity engine): what a 2D cast hit, where, and how far along.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }
}
