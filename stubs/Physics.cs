// Stand-in for the engine's Collider, BoxCollider and Rigidbody: they keep their settings and the forces added; no physics runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public readonly List<Vector3> addedForces = new List<Vector3>();
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { addedForces.Add(force); }
    }
}
