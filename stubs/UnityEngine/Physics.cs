// Stand-in for the Unity engine's physics, plain: each collider is its object's box (lossyScale around
// the position). Each frame bodies move by their velocity (no gravity: there is no ground), overlapping
// pairs where one is a trigger get OnTriggerEnter, OnTriggerStay and OnTriggerExit, and overlapping
// solid pairs with a Rigidbody get OnCollisionEnter once. Raycast returns the nearest box hit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Vector3 Min { get { return transform.position - Half; } }
        internal Vector3 Max { get { return transform.position + Half; } }
        Vector3 Half { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; } }
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>A kinematic body takes no force.</summary>
        public void AddForce(float x, float y, float z) { if (!isKinematic) velocity += new Vector3(x, y, z) * (1f / mass); }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return Engine.SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components)
                .OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
        }

        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Engine.SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<Rigidbody>().ToList())
            {
                if (!body.isKinematic) body.transform.position += body.velocity * deltaTime;
            }
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // A trigger pair needs no Rigidbody here; Unity sends trigger messages only
                    // when one of the two colliders has one.
                    if (!trigger && a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    now.Add((a, b));
                    bool entered = !_touching.Contains((a, b));
                    if (trigger) Both(a, b, entered ? "OnTriggerEnter" : "OnTriggerStay", false);
                    else if (entered) Both(a, b, "OnCollisionEnter", true);
                }
            }
            foreach ((Collider a, Collider b) in _touching)
            {
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && !a.destroyed && !b.destroyed) Both(a, b, "OnTriggerExit", false);
            }
            _touching = now;
        }

        static void Both(Collider a, Collider b, string message, bool collision)
        {
            Engine.SendToObject(a.gameObject, message, collision ? new Collision { collider = b } : (object)b);
            Engine.SendToObject(b.gameObject, message, collision ? new Collision { collider = a } : (object)a);
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float best = float.MaxValue;
            Vector3 dir = direction * (1f / direction.magnitude);
            foreach (Collider c in Colliders())
            {
                float t = Entry(origin, dir, c.Min, c.Max);
                if (t >= 0 && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { point = origin + dir * t, transform = c.transform };
                }
            }
            return best != float.MaxValue;
        }

        /// <summary>Distance at which the ray enters the box; -1 when it misses or starts inside.</summary>
        static float Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
        {
            float near = float.MinValue, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (ds[i] == 0)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near > 0 ? near : -1;
        }
    }
}
