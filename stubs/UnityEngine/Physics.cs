// Stand-in for the Unity engine (UnityEngine): colliders, the rigidbody and the box raycast. There is
// no physics simulation: the host sends trigger and collision messages itself.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box at its transform's position plus center.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    /// <summary>AddForce adds to velocity; nothing moves the body.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force) => velocity += force;
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        public static bool autoSyncTransforms { get; set; } = true;

        /// <summary>
        /// The nearest enabled, non-trigger box of an active object along the ray; a box that holds
        /// the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float[] o = { origin.x, origin.y, origin.z };
            float length = direction.magnitude;
            float[] d = { direction.x / length, direction.y / length, direction.z / length };
            double nearest = double.MaxValue;
            foreach (GameObject go in Host.objects.Where(g => g.activeInHierarchy))
            {
                foreach (BoxCollider box in go.components.OfType<BoxCollider>().Where(b => b.enabled && !b.isTrigger))
                {
                    Vector3 c = go.transform.position + box.center;
                    float[] lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
                    float[] hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
                    if (Enumerable.Range(0, 3).All(a => o[a] >= lo[a] && o[a] <= hi[a]))
                        continue;
                    double enter = 0, exit = maxDistance;
                    for (int a = 0; a < 3 && enter <= exit; a++)
                    {
                        if (Math.Abs(d[a]) < 1e-9)
                        {
                            if (o[a] < lo[a] || o[a] > hi[a])
                                exit = -1;
                            continue;
                        }
                        double t1 = (lo[a] - o[a]) / d[a], t2 = (hi[a] - o[a]) / d[a];
                        enter = Math.Max(enter, Math.Min(t1, t2));
                        exit = Math.Min(exit, Math.Max(t1, t2));
                    }
                    if (enter <= exit && enter < nearest)
                    {
                        nearest = enter;
                        hitInfo.transform = go.transform;
                    }
                }
            }
            return nearest <= maxDistance;
        }
    }
}
