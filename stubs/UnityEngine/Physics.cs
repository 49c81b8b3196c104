// Stand-in for the engine's physics (sphere colliders only, rigidbodies moved by their velocity and swept
// against the colliders that no rigidbody carries, raycasts) and for its NavMeshAgent (straight-line moves).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal Vector3 worldCenter => transform.TransformPoint(center);
        internal float worldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1;
        public bool isKinematic;
        internal int simulatedFrame = -1;
        internal Dictionary<SphereCollider, Vector3> lastCenters = new Dictionary<SphereCollider, Vector3>();
        internal HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)>();

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Only Impulse is set apart: Acceleration and VelocityChange are also divided by mass
            // and scaled by Time.deltaTime, unlike Unity, where Acceleration ignores mass and
            // VelocityChange ignores both mass and time.
            velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.deltaTime;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public struct LayerMask
    {
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Environment" };
        public static int NameToLayer(string layerName) => System.Array.IndexOf(names, layerName);
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        private static IEnumerable<SphereCollider> colliders() =>
            Object.FindObjectsOfType<SphereCollider>().Where(c => c.enabled);

        /// <summary>The nearest collider on the ray within maxDistance; a collider that holds the origin is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            bool found = false;
            foreach (var c in colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 oc = ray.origin - c.worldCenter;
                float r = c.worldRadius, b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r;
                if (q <= 0 || b > 0 || b * b - q < 0) continue;
                float t = -b - (float)System.Math.Sqrt(b * b - q);
                if (t > best) continue;
                best = t;
                found = true;
                hitInfo = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = c };
            }
            return found;
        }

        internal static void simulate(float dt)
        {
            foreach (var agent in Object.FindObjectsOfType<NavMeshAgent>()) agent.move(dt);

            var all = colliders().ToList();
            var fixedOnes = all.Where(c => c.attachedRigidbody == null).ToList();
            foreach (var rb in Object.FindObjectsOfType<Rigidbody>())
            {
                var own = all.Where(c => c.attachedRigidbody == rb).ToList();
                bool fresh = rb.simulatedFrame != Time.frameCount - 1;
                var from = own.ToDictionary(c => c, c => fresh || !rb.lastCenters.ContainsKey(c) ? c.worldCenter : rb.lastCenters[c]);
                // A body moves only by its velocity: no gravity is added, and a contact never
                // stops or pushes it, unlike a Unity rigidbody, which falls under gravity by
                // default and is blocked by solid colliders.
                if (!rb.isKinematic) rb.transform.position += rb.velocity * dt;

                var touching = new HashSet<(SphereCollider, SphereCollider)>();
                // Only colliders that carry no rigidbody are tested, so two rigidbodies never
                // touch each other here, unlike in Unity.
                foreach (var c in own)
                    foreach (var o in fixedOnes)
                        if (segmentDistance(from[c], c.worldCenter, o.worldCenter) <= c.worldRadius + o.worldRadius) touching.Add((c, o));
                var previous = rb.contacts;
                rb.contacts = touching;
                rb.simulatedFrame = Time.frameCount;
                rb.lastCenters = own.ToDictionary(c => c, c => c.worldCenter);
                foreach (var (c, o) in touching)
                {
                    if (previous.Contains((c, o)) || !rb.gameObject.activeInHierarchy) continue;
                    if (c.isTrigger || o.isTrigger) rb.SendMessage("OnTriggerEnter", o);
                    else rb.SendMessage("OnCollisionEnter", new Collision { gameObject = o.gameObject, collider = o });
                }
            }
        }

        private static float segmentDistance(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            float t = ab.sqrMagnitude > 0 ? Mathf.Clamp(Vector3.Dot(p - a, ab) / ab.sqrMagnitude, 0, 1) : 0;
            return Vector3.Distance(a + ab * t, p);
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;
        public Vector3 destination;
        public bool hasPath;

        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        // Moves straight toward the destination at speed, facing the way it goes.
        internal void move(float dt)
        {
            if (!enabled || isStopped || !hasPath) return;
            Vector3 d = destination - transform.position;
            d.y = 0;
            float left = d.magnitude - stoppingDistance;
            if (left <= 0) return;
            // The agent turns at once and moves at full speed from its first frame, unlike Unity's
            // agent, which accelerates and turns at limited rates.
            transform.rotation = Quaternion.LookRotation(d);
            transform.position += d.normalized * Mathf.Min(speed * dt, left);
        }
    }
}
