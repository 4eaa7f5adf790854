// Stand-in for UnityEngine physics (Unity engine): Rigidbody, colliders, Collision and queries from positions; no simulation
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1
    }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1
    }

    /// <summary>Keeps its settings; forces are recorded (LastForce, ForceCount), never integrated.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public float mass { get; set; } = 1f;

        /// <summary>The last force or torque given (for tests), and how many were given.</summary>
        public Vector3 LastForce { get; private set; }
        public ForceMode LastForceMode { get; private set; }
        public int ForceCount { get; private set; }

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        public void AddForce(Vector3 force, ForceMode mode)
        {
            LastForce = force;
            LastForceMode = mode;
            ForceCount++;
        }

        public void AddTorque(Vector3 torque) => AddTorque(torque, ForceMode.Force);

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            LastForce = torque;
            LastForceMode = mode;
            ForceCount++;
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 dir = transform.position - explosionPosition;
            AddForce(dir.normalized * explosionForce, mode);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody => Object.IsNull(m_GameObject) ? null : m_GameObject.GetComponentInParent<Rigidbody>(true);

        /// <summary>World-space box: the collider's local extent scaled and moved by its transform (rotation ignored).</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 size = Vector3.Scale(LocalSize, new Vector3(System.Math.Abs(scale.x), System.Math.Abs(scale.y), System.Math.Abs(scale.z)));
                return new Bounds(transform.TransformPoint(LocalCenter), size);
            }
        }

        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal virtual Vector3 LocalSize => Vector3.one;

        public Vector3 ClosestPoint(Vector3 position)
        {
            Bounds b = bounds;
            return Vector3.Min(Vector3.Max(position, b.min), b.max);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => size;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider otherCollider { get; internal set; }
    }

    /// <summary>What OnCollisionEnter/Stay/Exit receive: the other collider and its object.</summary>
    public class Collision
    {
        /// <summary>Host API: a collision with the other collider (contact point at its position).</summary>
        public Collision(Collider other)
        {
            collider = other;
            Vector3 p = other.transform.position;
            contacts = new[] { new ContactPoint { point = p, normal = Vector3.up, otherCollider = other } };
            Rigidbody rb = other.attachedRigidbody;
            relativeVelocity = rb != null ? rb.velocity : Vector3.zero;
        }

        public Collider collider { get; }
        public Transform transform => collider.transform;
        public Vector3 relativeVelocity { get; }
        public ContactPoint[] contacts { get; }
    }

    /// <summary>
    /// Queries answer from the enabled colliders of active objects and their positions (no simulation): OverlapSphere
    /// lists those within the radius, by layer mask and trigger setting. Contacts are not found here; the host's
    /// `contact` command delivers them.
    /// </summary>
    public static class Physics
    {
        public static bool queriesHitTriggers { get; set; } = true;
        public const int AllLayers = -1;

        static IEnumerable<Collider> ActiveColliders()
        {
            foreach (GameObject go in PlayerLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components)
                {
                    if (c is Collider col && col.enabled && !col.m_Destroyed) yield return col;
                }
            }
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, AllLayers);

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider c in ActiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && (queryTriggerInteraction == QueryTriggerInteraction.Ignore
                    || (queryTriggerInteraction == QueryTriggerInteraction.UseGlobal && !queriesHitTriggers))) continue;
                if ((c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) result.Add(c);
            }
            return result.ToArray();
        }
    }
}
