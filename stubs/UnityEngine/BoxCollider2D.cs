// Stand-in for UnityEngine.BoxCollider2D (Unity engine): an axis-aligned box of size (scaled by the transform; rotation ignored) around offset.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal Vector2 WorldHalfSize
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Vector2(Mathf.Abs(size.x * scale.x), Mathf.Abs(size.y * scale.y)) * 0.5f;
            }
        }

        internal override Vector2 ClosestPoint(Vector2 p)
        {
            Vector2 center = WorldCenter;
            Vector2 half = WorldHalfSize;
            return new Vector2(Mathf.Clamp(p.x, center.x - half.x, center.x + half.x), Mathf.Clamp(p.y, center.y - half.y, center.y + half.y));
        }
    }
}
