// Stand-in for UnityEngine.CircleCollider2D (Unity engine): a circle of radius (scaled by the transform) around offset.
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
            }
        }

        internal override Vector2 ClosestPoint(Vector2 p)
        {
            Vector2 center = WorldCenter;
            Vector2 away = p - center;
            float r = WorldRadius;
            return away.magnitude <= r ? p : center + away.normalized * r;
        }
    }
}
