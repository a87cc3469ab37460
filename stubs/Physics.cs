// Stand-in for Unity's physics types (UnityEngine). Nothing is simulated: the host tells which
// collider each wheel stands on and sends trigger and collision messages.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
    }

    public class WheelCollider : Collider
    {
        /// <summary>The collider the wheel stands on, set by the host; null in the air.</summary>
        public Collider ground;
        public float rpm;
        public float steerAngle;
        public float motorTorque;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { collider = ground };
            return ground;
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotationZ = 64,
        FreezeAll = 126
    }

    public enum ForceMode
    {
        VelocityChange = 2
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        public bool isKinematic;

        /// <summary>Only VelocityChange is used: it adds to the velocity whatever the mass.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
    }
}
