// Stand-in for UnityEngine.Physics2D (Unity engine): trigger messages between overlapping colliders each fixed step, and circle casts.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        private static Dictionary<long, (Collider2D, Collider2D)> touching = new Dictionary<long, (Collider2D, Collider2D)>();

        private static readonly HashSet<int> ignoredLayerPairs = new HashSet<int>();

        internal static void Reset()
        {
            touching.Clear();
            ignoredLayerPairs.Clear();
        }

        /// <summary>The layer collision matrix of the project's physics settings.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            int key = LayerPair(layer1, layer2);
            if (ignore) ignoredLayerPairs.Add(key);
            else ignoredLayerPairs.Remove(key);
        }

        private static int LayerPair(int layer1, int layer2)
        {
            return System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2);
        }

        private static List<Collider2D> LiveColliders()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (Component c in Engine.components)
            {
                if (c is Collider2D collider && IsLive(collider)) list.Add(collider);
            }
            return list;
        }

        private static bool IsLive(Collider2D c)
        {
            return !Object.IsNull(c) && c.enabled && c.awoken && c.gameObject.activeInHierarchy && !Engine.IsPrefab(c.gameObject);
        }

        /// <summary>After each FixedUpdate: OnTriggerEnter2D / Stay2D / Exit2D for pairs where one collider is a trigger.</summary>
        internal static void Step()
        {
            List<Collider2D> live = LiveColliders();
            Dictionary<long, (Collider2D, Collider2D)> now = new Dictionary<long, (Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    // Unlike Unity, where a trigger pair gets messages only when at least one of
                    // the two colliders has a Rigidbody2D attached, this stub sends them for any
                    // overlapping pair that includes a trigger, with or without a body; only pairs
                    // sharing one body are left out.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (ignoredLayerPairs.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer))) continue;
                    if (ReferenceEquals(a.gameObject, b.gameObject) || !Overlap(a, b)) continue;
                    Rigidbody2D body = a.attachedRigidbody;
                    if (body != null && ReferenceEquals(body, b.attachedRigidbody)) continue;
                    now[((long)a.instanceId << 32) | (uint)b.instanceId] = (a, b);
                }
            }
            Dictionary<long, (Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach (KeyValuePair<long, (Collider2D, Collider2D)> pair in before)
            {
                if (!now.ContainsKey(pair.Key)) Notify(pair.Value.Item1, pair.Value.Item2, "OnTriggerExit2D");
            }
            foreach (KeyValuePair<long, (Collider2D, Collider2D)> pair in now)
            {
                (Collider2D a, Collider2D b) = pair.Value;
                if (!IsLive(a) || !IsLive(b)) continue;
                Notify(a, b, before.ContainsKey(pair.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
        }

        private static void Notify(Collider2D a, Collider2D b, string message)
        {
            Deliver(a, b, message);
            Deliver(b, a, message);
        }

        private static void Deliver(Collider2D self, Collider2D other, string message)
        {
            if (Object.IsNull(self) || !self.gameObject.activeInHierarchy) return;
            List<GameObject> targets = new List<GameObject> { self.gameObject };
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && !ReferenceEquals(body.gameObject, self.gameObject)) targets.Add(body.gameObject);
            foreach (GameObject target in targets)
            {
                foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
                {
                    if (behaviour.awoken && !behaviour.destroyed) Messages.Send(behaviour, message, other);
                }
            }
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D circle) return circle.WorldRadius >= (b.ClosestPoint(circle.WorldCenter) - circle.WorldCenter).magnitude;
            if (b is CircleCollider2D) return Overlap(b, a);
            BoxCollider2D boxA = (BoxCollider2D)a, boxB = (BoxCollider2D)b;
            Vector2 d = boxA.WorldCenter - boxB.WorldCenter;
            Vector2 reach = boxA.WorldHalfSize + boxB.WorldHalfSize;
            return Mathf.Abs(d.x) <= reach.x && Mathf.Abs(d.y) <= reach.y;
        }

        /// <summary>Sweeps a circle along direction; fills results with hits nearest first and returns how many.</summary>
        public static int CircleCastNonAlloc(Vector2 origin, float radius, Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 dir = direction.normalized;
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D c in LiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = SweepDistance(c, origin, radius, dir);
                if (t < 0f || t > distance) continue;
                hits.Add(new RaycastHit2D
                {
                    collider = c,
                    point = c.ClosestPoint(origin + dir * t),
                    distance = t
                });
            }
            hits.Sort((x, y) => x.distance.CompareTo(y.distance));
            int count = Mathf.Min(hits.Count, results.Length);
            for (int i = 0; i < count; i++) results[i] = hits[i];
            for (int i = count; i < results.Length; i++) results[i] = default(RaycastHit2D);
            return count;
        }

        /// <summary>How far the circle travels before touching the collider: 0 if touching at the start, -1 if never.</summary>
        private static float SweepDistance(Collider2D c, Vector2 origin, float radius, Vector2 dir)
        {
            if ((c.ClosestPoint(origin) - origin).magnitude <= radius) return 0f;
            if (dir == Vector2.zero) return -1f;
            if (c is CircleCollider2D circle) return RayCircle(origin, dir, circle.WorldCenter, circle.WorldRadius + radius);
            BoxCollider2D box = (BoxCollider2D)c;
            Vector2 center = box.WorldCenter, half = box.WorldHalfSize;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float low = center[axis] - half[axis] - radius, high = center[axis] + half[axis] + radius;
                if (Mathf.Abs(dir[axis]) < 1e-9f)
                {
                    if (origin[axis] < low || origin[axis] > high) return -1f;
                    continue;
                }
                float t1 = (low - origin[axis]) / dir[axis], t2 = (high - origin[axis]) / dir[axis];
                enter = Mathf.Max(enter, Mathf.Min(t1, t2));
                exit = Mathf.Min(exit, Mathf.Max(t1, t2));
            }
            if (enter > exit || exit < 0f) return -1f;
            Vector2 at = origin + dir * enter;
            float outX = Mathf.Abs(at.x - center.x) - half.x, outY = Mathf.Abs(at.y - center.y) - half.y;
            if (outX <= 0f || outY <= 0f) return enter;
            Vector2 corner = new Vector2(center.x + Mathf.Sign(at.x - center.x) * half.x, center.y + Mathf.Sign(at.y - center.y) * half.y);
            return RayCircle(origin, dir, corner, radius);
        }

        private static float RayCircle(Vector2 origin, Vector2 dir, Vector2 center, float reach)
        {
            Vector2 p = origin - center;
            float b = Vector2.Dot(p, dir);
            float disc = b * b - (p.sqrMagnitude - reach * reach);
            if (disc < 0f) return -1f;
            float t = -b - Mathf.Sqrt(disc);
            return t >= 0f ? t : -1f;
        }
    }
}
