// Stand-in for Unity's physics types (Rigidbody, colliders, PhysicMaterial, Collision): property bags, no simulation: not Unity's code.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;

        public void AddForce(Vector3 force) { }
        public void Sleep() { }
    }

    public class PhysicMaterial : Object
    {
        public float bounciness;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    /// <summary>What OnCollisionEnter/Exit receive; the host or a test builds it for the collider that was hit.</summary>
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
    }
}
