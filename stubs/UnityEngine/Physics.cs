// Stand-in for Unity's 3D physics components: plain holders, no 3D simulation.
namespace UnityEngine
{
    public class Collider : Behaviour { }

    public class SphereCollider : Collider
    {
        public Vector3 center;
    }

    public class Rigidbody : Component
    {
        public void WakeUp() { }
    }
}
