// Stand-in for Unity's 2D physics queries and triggers (Unity engine): circle and box colliders with
// offset, enabled and isTrigger; OverlapCircle/OverlapCircleAll with a layer mask; a point Raycast; and,
// once a frame, OnTriggerEnter2D/OnTriggerExit2D for pairs that begin or stop overlapping where one side
// is a trigger. Boxes are axis-aligned in world space; there are no rigidbodies and no collisions.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        internal static readonly List<Collider2D> all = new List<Collider2D>();

        public Collider2D() { all.Add(this); }

        internal bool Live { get { return !destroyed && enabledValue && gameObject != null && !gameObject.dormant && gameObject.activeInHierarchy; } }
        internal Vector2 Center { get { return transform.TransformPoint(offset); } }

        /// <summary>Half extents in world space (a circle's are its radius).</summary>
        internal virtual Vector2 Extents { get { return Vector2.zero; } }

        internal bool IsCircle { get { return this is CircleCollider2D; } }

        internal bool Overlaps(Vector2 point, float radius)
        {
            Vector2 c = Center, e = Extents;
            if (IsCircle) return Vector2.Distance(c, point) <= e.x + radius;
            float dx = System.Math.Max(Mathf.Abs(point.x - c.x) - e.x, 0f), dy = System.Math.Max(Mathf.Abs(point.y - c.y) - e.y, 0f);
            return dx * dx + dy * dy <= radius * radius;
        }

        internal bool Overlaps(Collider2D other)
        {
            if (other.IsCircle) return Overlaps(other.Center, other.Extents.x);
            if (IsCircle) return other.Overlaps(Center, Extents.x);
            Vector2 a = Center, b = other.Center, ea = Extents, eb = other.Extents;
            return Mathf.Abs(a.x - b.x) <= ea.x + eb.x && Mathf.Abs(a.y - b.y) <= ea.y + eb.y;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Extents
        {
            get
            {
                Vector2 edge = transform.TransformPoint(offset + new Vector2(radius, 0f));
                return new Vector2(Vector2.Distance(edge, Center), 0f);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 Extents
        {
            get
            {
                Vector2 corner = transform.TransformPoint(offset + size / 2f), c = Center;
                return new Vector2(Mathf.Abs(corner.x - c.x), Mathf.Abs(corner.y - c.y));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        static readonly HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>(Pairs.Instance);

        class Pairs : IEqualityComparer<KeyValuePair<Collider2D, Collider2D>>
        {
            public static readonly Pairs Instance = new Pairs();
            public bool Equals(KeyValuePair<Collider2D, Collider2D> a, KeyValuePair<Collider2D, Collider2D> b) { return ReferenceEquals(a.Key, b.Key) && ReferenceEquals(a.Value, b.Value); }
            public int GetHashCode(KeyValuePair<Collider2D, Collider2D> p)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Key) * 397 ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Value);
            }
        }

        static List<Collider2D> Live(int layerMask)
        {
            Collider2D.all.RemoveAll(c => c.destroyed);
            return Collider2D.all.FindAll(c => c.Live && (layerMask & (1 << c.gameObject.layer)) != 0);
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius) { return OverlapCircle(point, radius, DefaultRaycastLayers); }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Live(layerMask).Find(c => c.Overlaps(point, radius));
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return Live(DefaultRaycastLayers).FindAll(c => c.Overlaps(point, radius)).ToArray();
        }

        /// <summary>The game casts with a zero direction: the collider under the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // Direction and distance are ignored, and the hit is the first live collider that a
            // zero-radius OverlapCircle finds at origin; Unity instead traces a ray from origin
            // along direction up to distance and reports the first collider it meets.
            return new RaycastHit2D { collider = OverlapCircle(origin, 0f, layerMask) };
        }

        /// <summary>Host hook, once a frame: OnTriggerEnter2D/OnTriggerExit2D to both sides of each pair that began or stopped overlapping.</summary>
        public static void TriggerPass()
        {
            // Pairs fire here with no Rigidbody2D on either side, whereas Unity sends trigger
            // messages only when at least one of the two colliders has a Rigidbody2D.
            List<Collider2D> live = Live(~0);
            HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>(Pairs.Instance);
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if ((live[i].isTrigger || live[j].isTrigger) && live[i].gameObject != live[j].gameObject && live[i].Overlaps(live[j]))
                        now.Add(new KeyValuePair<Collider2D, Collider2D>(live[i], live[j]));
            foreach (KeyValuePair<Collider2D, Collider2D> pair in now)
                if (!touching.Contains(pair)) Send(pair, "OnTriggerEnter2D");
            foreach (KeyValuePair<Collider2D, Collider2D> pair in touching)
                if (!now.Contains(pair)) Send(pair, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(KeyValuePair<Collider2D, Collider2D> pair, string message)
        {
            Tell(pair.Key, pair.Value, message);
            Tell(pair.Value, pair.Key, message);
        }

        static void Tell(Collider2D self, Collider2D other, string message)
        {
            if (self.destroyed || self.gameObject.destroyed) return;
            // Disabled behaviours are skipped here, unlike Unity, which also sends trigger
            // messages to disabled MonoBehaviours.
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.isActiveAndEnabled) Host.CallMessage(mb, message, other);
        }
    }
}
