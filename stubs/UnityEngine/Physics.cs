// Stand-in for Unity's 3D physics queries (Unity engine): BoxColliders answer Physics.Raycast, which
// the game uses to tell whether a touch is on a UI button. Rays run along z, so a hit is a point in the box's x/y.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        internal bool Contains(Vector3 world)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 half = transform.TransformPoint(center + size / 2f) - c;
            return Mathf.Abs(world.x - c.x) <= Mathf.Abs(half.x) && Mathf.Abs(world.y - c.y) <= Mathf.Abs(half.y);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            foreach (GameObject go in Host.Objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                // Unlike Unity's nearest hit, the first box found wins; direction and depth are
                // ignored.
                if (box != null && box.enabled && go.activeInHierarchy && box.Contains(ray.origin))
                {
                    hit = new RaycastHit { collider = box };
                    return true;
                }
            }
            hit = new RaycastHit();
            return false;
        }
    }
}
