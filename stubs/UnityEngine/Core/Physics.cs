// Stand-in for Unity's physics: Physics, Rigidbody, Collider, BoxCollider, MeshCollider, Collision,
// Ray, RaycastHit and ForceMode (engine not available here). Plain boxes: each collider is its
// turned, scaled box, tested on the face axes of both boxes; bodies move without responding.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual Vector3 Center => Vector3.zero;
        internal virtual Vector3 Size => Vector3.one;

        internal bool Touchable => enabled && !destroyed && gameObject.Running;

        // The box around the eight corners of the turned, scaled box, in the space of `space`
        // (null: the world).
        internal void Bounds(out Vector3 min, out Vector3 max, Transform space = null)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = transform.TransformPoint(Center + Transform.Scale(Size, new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2) - 0.5f)));
                corner = space == null ? corner : space.InverseTransformPoint(corner);
                min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
                max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
            }
        }

        // Whether this box, taken into the other's own space, overlaps the other's box.
        internal bool Reaches(Collider other)
        {
            Bounds(out Vector3 min, out Vector3 max, other.transform);
            return Physics.Overlap(min, max, other.Center - other.Size / 2, other.Center + other.Size / 2);
        }

        // The body this collider moves with: on its object or an ancestor.
        internal Rigidbody Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (rb != null)
                    {
                        return rb;
                    }
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 Center => center;
        internal override Vector3 Size => size;
    }

    // The unit box of its transform.
    public class MeshCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        internal Vector3 force;

        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }

        // Applied over the next physics step: velocity += force / mass * fixedDeltaTime.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => this.force += force;

        // Pushes away from the point, weaker with distance, nothing beyond the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 d = transform.position - explosionPosition;
            float dist = d.magnitude;
            if (dist <= explosionRadius)
            {
                AddForce((dist > 0 ? d / dist : Vector3.up) * explosionForce * (1 - dist / explosionRadius));
            }
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        static readonly Vector3 s_Gravity = new Vector3(0, -9.81f, 0);
        // Pairs touching after the last step.
        internal static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        // The nearest enabled collider on an active object that the ray enters within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (Component c in Engine.components)
            {
                if (c is Collider col && col.Touchable && Enter(ray, col, out float t) && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, distance = t, collider = col };
                }
            }
            return hitInfo.collider != null;
        }

        // Slab test in the collider's own space, where one unit along the ray keeps its distance;
        // a ray starting inside the box does not hit it.
        static bool Enter(Ray ray, Collider col, out float enter)
        {
            Vector3 min = col.Center - col.Size / 2, max = col.Center + col.Size / 2;
            Vector3 origin = col.transform.InverseTransformPoint(ray.origin), direction = col.transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = At(origin, i), d = At(direction, i), t1 = (At(min, i) - o) / d, t2 = (At(max, i) - o) / d;
                // NaN: the ray runs along this axis's slab, which then limits nothing.
                if (!float.IsNaN(t1 + t2))
                {
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
            }
            enter = near;
            return near <= far && near >= 0;
        }

        static float At(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

        // Moves the bodies, then sends the messages for pairs that newly touch.
        internal static void Step(float dt)
        {
            List<Collider> colliders = new List<Collider>();
            foreach (Component c in Engine.components.ToArray())
            {
                if (c is Rigidbody rb)
                {
                    if (!rb.destroyed && rb.gameObject.Running && !rb.isKinematic)
                    {
                        rb.velocity += ((rb.useGravity ? s_Gravity : Vector3.zero) + rb.force / rb.mass) * dt;
                        rb.transform.position += rb.velocity * dt;
                    }
                    rb.force = Vector3.zero;
                }
                else if (c is Collider col && col.Touchable)
                {
                    colliders.Add(col);
                }
            }
            int n = colliders.Count;
            Vector3[] min = new Vector3[n], max = new Vector3[n];
            Rigidbody[] bodies = new Rigidbody[n];
            for (int i = 0; i < n; i++)
            {
                colliders[i].Bounds(out min[i], out max[i]);
                bodies[i] = colliders[i].Body;
            }
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> fresh = new List<(Collider, Collider)>();
            for (int i = 0; i < n; i++)
            {
                for (int j = i + 1; j < n; j++)
                {
                    if ((bodies[i] == null && bodies[j] == null) || (object)bodies[i] == bodies[j] || !Overlap(min[i], max[i], min[j], max[j])
                        || !colliders[i].Reaches(colliders[j]) || !colliders[j].Reaches(colliders[i]))
                    {
                        continue;
                    }
                    (Collider, Collider) pair = (colliders[i], colliders[j]);
                    touching.Add(pair);
                    if (!s_Touching.Contains(pair))
                    {
                        fresh.Add(pair);
                    }
                }
            }
            s_Touching = touching;
            foreach ((Collider a, Collider b) in fresh)
            {
                // An earlier message may have switched one of them off.
                if (!a.Touchable || !b.Touchable)
                {
                    continue;
                }
                bool trigger = a.isTrigger || b.isTrigger;
                SendAll(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)b : new Collision { collider = b });
                SendAll(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)a : new Collision { collider = a });
            }
        }

        internal static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax)
        {
            return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
        }

        static void SendAll(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!c.destroyed && go.Running)
                {
                    Engine.Send(c, message, arg);
                }
            }
        }
    }
}
