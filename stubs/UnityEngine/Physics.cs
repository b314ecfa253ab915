// Stand-in for the Unity engine, not the engine itself: trigger boxes, rays and the camera. No rigid bodies, no
// gravity: a collider is a box, `size` scaled by localScale around its object's position.
using System.Linq;

namespace UnityEngine
{
    interface IBox
    {
        (Vector3 min, Vector3 max) Box();
    }

    public class Collider : Component, IBox
    {
        public Vector3 size = Vector3.one;

        (Vector3 min, Vector3 max) IBox.Box()
        {
            var s = transform.localScale;
            var half = new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) * 0.5f;
            return (transform.position - half, transform.position + half);
        }
    }

    /// <summary>A flat box: it spans all of z.</summary>
    public class Collider2D : Component, IBox
    {
        public Vector2 size = new(1, 1);

        (Vector3 min, Vector3 max) IBox.Box()
        {
            var (min, max) = Extent();
            return (new Vector3(min.x, min.y, float.NegativeInfinity), new Vector3(max.x, max.y, float.PositiveInfinity));
        }

        internal virtual (Vector2 min, Vector2 max) Extent()
        {
            var s = transform.localScale;
            var half = new Vector2(size.x * s.x / 2, size.y * s.y / 2);
            return (new(transform.position.x - half.x, transform.position.y - half.y), new(transform.position.x + half.x, transform.position.y + half.y));
        }
    }

    /// <summary>Its box is the one around its points, which are relative to its object.</summary>
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new(0, 0), new(0, 0) };

        internal override (Vector2 min, Vector2 max) Extent()
        {
            var p = transform.position;
            return (new(points.Min(q => q.x) + p.x, points.Min(q => q.y) + p.y), new(points.Max(q => q.x) + p.x, points.Max(q => q.y) + p.y));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction);
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { collider = Nearest<Collider>(ray.origin, ray.direction, float.PositiveInfinity) };
            return hitInfo.collider != null;
        }

        /// <summary>The collider whose box the segment from origin along direction meets first.</summary>
        internal static T Nearest<T>(Vector3 origin, Vector3 direction, float length) where T : Component =>
            Engine.Live(typeof(T)).Where(c => !c.gameObject.dying)
                .Select(c => (collider: (T)c, at: Enter(origin, direction, length, ((IBox)c).Box())))
                .Where(h => h.at != null).OrderBy(h => h.at).Select(h => h.collider).FirstOrDefault();

        static float? Enter(Vector3 origin, Vector3 direction, float length, (Vector3 min, Vector3 max) box)
        {
            float enter = 0, exit = length;
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0)
                {
                    if (origin[i] < box.min[i] || origin[i] > box.max[i]) return null;
                    continue;
                }
                float t1 = (box.min[i] - origin[i]) / direction[i], t2 = (box.max[i] - origin[i]) / direction[i];
                enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                if (enter > exit) return null;
            }
            return enter;
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) =>
            new() { collider = Physics.Nearest<Collider2D>(origin, direction, distance) };
    }

    /// <summary>One screen unit is one world unit, offset by the camera's x and y; rays look along +z.</summary>
    public class Camera : Component
    {
        public static Camera main => Object.FindObjectOfType<Camera>();
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
        public Ray ScreenPointToRay(Vector3 position) => new(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
    }
}
