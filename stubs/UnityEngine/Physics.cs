// Stand-in for UnityEngine physics (Unity engine): Rigidbody, colliders, Collision and queries from positions; no simulation
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezePosition = 14,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public enum RigidbodyInterpolation
    {
        None = 0,
        Interpolate = 1,
        Extrapolate = 2
    }

    public enum CollisionDetectionMode
    {
        Discrete = 0,
        Continuous = 1,
        ContinuousDynamic = 2,
        ContinuousSpeculative = 3
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }

    /// <summary>Keeps its settings; forces are recorded (LastForce, ForceCount), never integrated.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool freezeRotation { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public Vector3 centerOfMass { get; set; }
        public float maxAngularVelocity { get; set; } = 7f;
        public bool detectCollisions { get; set; } = true;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }

        /// <summary>The last force or torque given (for tests), and how many were given.</summary>
        public Vector3 LastForce { get; private set; }
        public ForceMode LastForceMode { get; private set; }
        public int ForceCount { get; private set; }

        bool m_Sleeping;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        public void AddForce(Vector3 force, ForceMode mode)
        {
            LastForce = force;
            LastForceMode = mode;
            ForceCount++;
            m_Sleeping = false;
        }

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
        public void AddTorque(Vector3 torque) => AddTorque(torque, ForceMode.Force);

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            LastForce = torque;
            LastForceMode = mode;
            ForceCount++;
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) =>
            AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force);

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) =>
            AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force);

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 dir = transform.position - explosionPosition;
            AddForce(dir.normalized * explosionForce, mode);
        }

        public void MovePosition(Vector3 position) => transform.position = position;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;
        public void Sleep() => m_Sleeping = true;
        public void WakeUp() => m_Sleeping = false;
        public bool IsSleeping() => m_Sleeping;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public float contactOffset { get; set; } = 0.01f;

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

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => Vector3.one * (radius * 2f);
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
    }

    public class PhysicMaterial : Object
    {
        public float bounciness { get; set; }
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
        public float separation { get; internal set; }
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

        /// <summary>Host API: a collision with the other collider (contact point halfway between the two).</summary>
        public Collision(Collider self, Collider other)
        {
            collider = other;
            Vector3 a = self.transform.position;
            Vector3 b = other.transform.position;
            contacts = new[] { new ContactPoint { point = (a + b) * 0.5f, normal = (a - b).normalized, thisCollider = self, otherCollider = other } };
            Rigidbody ra = self.attachedRigidbody;
            Rigidbody rb = other.attachedRigidbody;
            relativeVelocity = (rb != null ? rb.velocity : Vector3.zero) - (ra != null ? ra.velocity : Vector3.zero);
        }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public Vector3 relativeVelocity { get; }
        public Vector3 impulse => Vector3.zero;
        public ContactPoint[] contacts { get; }
        public int contactCount => contacts.Length;
        public ContactPoint GetContact(int index) => contacts[index];
    }

    /// <summary>
    /// Queries answer from collider positions (no simulation). Host/test API to deliver contacts the way the physics
    /// engine would: SendTrigger(a, b, "Enter"|"Stay"|"Exit") and SendCollision(a, b, "Enter"|"Stay"|"Exit") call
    /// OnTriggerX(Collider) / OnCollisionX(Collision) on the scripts of each collider's object and of its Rigidbody's
    /// object (each side receives the other), as Unity does, disabled scripts included.
    /// </summary>
    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers { get; set; } = true;
        public const int DefaultRaycastLayers = -5;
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

        public static bool CheckSphere(Vector3 position, float radius) => OverlapSphere(position, radius).Length > 0;

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
        }

        public static void SendTrigger(Collider a, Collider b, string phase)
        {
            Deliver(a, "OnTrigger" + phase, b);
            Deliver(b, "OnTrigger" + phase, a);
        }

        public static void SendCollision(Collider a, Collider b, string phase)
        {
            Deliver(a, "OnCollision" + phase, new Collision(a, b));
            Deliver(b, "OnCollision" + phase, new Collision(b, a));
        }

        static void Deliver(Collider self, string message, object arg)
        {
            if (Object.IsNull(self)) return;
            List<GameObject> targets = new List<GameObject> { self.gameObject };
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && !ReferenceEquals(rb.gameObject, self.gameObject)) targets.Add(rb.gameObject);
            foreach (GameObject go in targets)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.m_Destroyed && mb.m_Awoken) Messages.Send(mb, message, arg);
                }
            }
        }
    }
}
