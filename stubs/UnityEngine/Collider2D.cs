// Stand-in for UnityEngine.Collider2D (Unity engine): a 2D collider's shared settings; Physics2D tests the shapes.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody2D>(); }
        }

        internal Vector2 WorldCenter
        {
            get { return transform.TransformPoint(offset); }
        }

        /// <summary>The point of this shape nearest to p (p itself when inside).</summary>
        internal virtual Vector2 ClosestPoint(Vector2 p)
        {
            return WorldCenter;
        }
    }
}
