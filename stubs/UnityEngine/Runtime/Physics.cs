// Stand-in for Unity's physics types (Rigidbody, colliders, PhysicMaterial, Collision): property bags, no simulation; forces only change the recorded velocity: not Unity's code.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        bool sleeping;

        /// <summary>Changes velocity as one physics step of the force would; a kinematic body ignores forces.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            float m = mass > 0f ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / m * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / m; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
            sleeping = false;
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { sleeping = false; }
        public void Sleep() { sleeping = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() { return sleeping; }
    }

    public class PhysicMaterial : Object
    {
        public float bounciness;
        public float dynamicFriction = 0.6f;
        public float staticFriction = 0.6f;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;
        public PhysicMaterial sharedMaterial;
        public PhysicMaterial material { get => sharedMaterial; set => sharedMaterial = value; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    /// <summary>What OnCollisionEnter/Exit receive; the host or a test builds it for the collider that was hit.</summary>
    public class Collision
    {
        public Collision() { }
        public Collision(Collider collider) { this.collider = collider; }
        public Collision(Collider collider, Vector3 relativeVelocity) { this.collider = collider; this.relativeVelocity = relativeVelocity; }

        public Collider collider { get; set; }
        public Vector3 relativeVelocity { get; set; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
    }
}
