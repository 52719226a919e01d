// Stand-in for the Unity engine: plain box physics, triggers, raycasts, the camera and the navigation agent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Every collider is an axis-aligned box round its object.
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal abstract (Vector3 min, Vector3 max) Box { get; }
        internal bool Counted => enabled && !Gone && gameObject.activeInHierarchy;

        internal static (Vector3, Vector3) Around(Vector3 centre, Vector3 size) => (centre - size / 2, centre + size / 2);

        internal bool Overlaps(Collider o)
        {
            var (a0, a1) = Box; var (b0, b1) = o.Box;
            return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
        }

        internal bool Holds(Vector3 p)
        {
            var (a0, a1) = Box;
            return p.x >= a0.x && p.x <= a1.x && p.y >= a0.y && p.y <= a1.y && p.z >= a0.z && p.z <= a1.z;
        }

        // Distance along the ray to the box, or -1 when the ray misses it.
        internal float Enter(Ray ray)
        {
            var (a0, a1) = Box;
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { a0.x, a0.y, a0.z }, hi = { a1.x, a1.y, a1.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override (Vector3 min, Vector3 max) Box => Around(transform.position + center, size);
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center;
        internal override (Vector3 min, Vector3 max) Box => Around(transform.position + center, new Vector3(2 * radius, height, 2 * radius));

        // Moves by the motion, never below the ground at y = 0.
        public void Move(Vector3 motion)
        {
            // No other collider blocks this move, unlike Unity's CharacterController.Move, which
            // slides along colliders and returns collision flags.
            Vector3 p = transform.position + motion;
            float lowest = height / 2 - center.y;
            if (p.y < lowest) p.y = lowest;
            transform.position = p;
        }

        /// <summary>
        /// This stub applies no gravity here, unlike Unity's SimpleMove, which adds gravity to the
        /// move.
        /// </summary>
        public void SimpleMove(Vector3 speed) => Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        Vector3 velocity;

        /// <summary>
        /// The mode is ignored and the force goes straight into the velocity with no mass or time
        /// step, unlike Unity, where Force and Acceleration scale by the time step and Force and
        /// Impulse divide by mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

        // Flies with gravity until it lands at y = 0.
        internal void Step()
        {
            if (velocity.magnitude == 0 && transform.position.y <= 0) return;
            velocity += Physics.gravity * Time.deltaTime;
            Vector3 p = transform.position + velocity * Time.deltaTime;
            if (p.y <= 0) { p.y = 0; velocity = Vector3.zero; }
            transform.position = p;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static IEnumerable<Collider> All() => Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Counted);

        /// <summary>
        /// Trigger colliders are always skipped here, while Unity's raycasts hit triggers by
        /// default.
        /// </summary>
        static List<RaycastHit> Hits(Ray ray, float maxDistance, int mask) => All()
            .Where(c => !c.isTrigger && (mask & (1 << c.gameObject.layer)) != 0 && !c.Holds(ray.origin))
            .Select(c => (c, t: c.Enter(ray))).Where(h => h.t >= 0 && h.t <= maxDistance).OrderBy(h => h.t)
            .Select(h => new RaycastHit { collider = h.c, distance = h.t, point = ray.origin + ray.direction * h.t }).ToList();

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = Hits(ray, maxDistance, layerMask).FirstOrDefault();
            return hit.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) =>
            Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) => Hits(ray, maxDistance, layerMask).ToArray();

        // Objects whose boxes overlap, one of the two a trigger, get Enter, then Stay each frame, then Exit.
        internal static void Triggers()
        {
            var byObject = All().GroupBy(c => c.gameObject).ToList();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < byObject.Count; i++)
                for (int j = i + 1; j < byObject.Count; j++)
                {
                    var pair = (from a in byObject[i] from b in byObject[j] where (a.isTrigger || b.isTrigger) && a.Overlaps(b) select (a, b)).FirstOrDefault();
                    if (pair.a != null) now.Add(pair);
                }
            var before = Engine.touching.ToList();
            Engine.touching.Clear();
            Engine.touching.AddRange(now);
            foreach (var (a, b) in before)
                if (a && b && !now.Any(p => p.Item1.gameObject == a.gameObject && p.Item2.gameObject == b.gameObject))
                    Tell(a, b, "OnTriggerExit");
            foreach (var (a, b) in now)
            {
                bool stay = before.Any(p => p.Item1.gameObject == a.gameObject && p.Item2.gameObject == b.gameObject);
                Tell(a, b, stay ? "OnTriggerStay" : "OnTriggerEnter");
            }
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (m.isActiveAndEnabled) Engine.Send(m, message, b);
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (m.isActiveAndEnabled) Engine.Send(m, message, a);
        }
    }

    /// <summary>
    /// ScreenPointToRay ignores its position and always casts along the camera's forward, unlike
    /// Unity, which casts through the given screen point.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // The screen's centre looks straight ahead.
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }
}

namespace UnityEngine.AI
{
    // Walks straight at its speed towards its destination, up to its stopping distance.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;
        Vector3? destination;

        public bool SetDestination(Vector3 target) { destination = target; return true; }

        public float remainingDistance => destination.HasValue ? Flat(destination.Value - transform.position).magnitude : 0;

        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0, v.z);

        internal void Step()
        {
            if (isStopped || !destination.HasValue) return;
            Vector3 way = Flat(destination.Value - transform.position);
            float step = speed * Time.deltaTime;
            if (way.magnitude < 1e-4f || step <= 0) return;
            transform.rotation = Quaternion.LookRotation(way);
            step = Math.Min(step, way.magnitude - stoppingDistance);
            if (step > 0) transform.position += way.normalized * step;
        }
    }
}
