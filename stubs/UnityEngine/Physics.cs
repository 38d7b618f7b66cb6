// Stand-in for the game engine's physics: Rigidbody, box and sphere colliders, physic materials,
// Physics.Raycast, and the fixed step that moves the bodies, keeps their spheres out of solid
// colliders and sends OnTriggerEnter/OnTriggerExit to both objects of a trigger pair.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public enum PhysicMaterialCombine
    {
        Average,
        Maximum
    }

    public class PhysicMaterial : Object
    {
        public float bounciness;

        public PhysicMaterialCombine bounceCombine;

        // The collider whose own copy this is (Collider.material hands out one copy per collider).
        internal Collider owner;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public float mass = 1f;

        public float drag;

        public bool useGravity = true;

        public bool isKinematic;

        // Collected since the last step: Force and Acceleration as an acceleration, Impulse and
        // VelocityChange as a change of velocity.
        internal Vector3 pendingAcceleration;

        internal Vector3 pendingVelocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    pendingAcceleration += force / mass;
                    break;
                case ForceMode.Acceleration:
                    pendingAcceleration += force;
                    break;
                case ForceMode.Impulse:
                    pendingVelocity += force / mass;
                    break;
                default:
                    pendingVelocity += force;
                    break;
            }
        }
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal PhysicMaterial sharedMaterial;

        /// <summary>This collider's own material: the first read makes a copy of a shared one
        /// (or a new one), so a change touches this collider only.</summary>
        public PhysicMaterial material
        {
            get
            {
                if (sharedMaterial == null || sharedMaterial.owner != this)
                {
                    PhysicMaterial copy = new PhysicMaterial { owner = this, name = "Default (Instance)" };
                    if (sharedMaterial != null)
                    {
                        copy.name = sharedMaterial.name + " (Instance)";
                        copy.bounciness = sharedMaterial.bounciness;
                        copy.bounceCombine = sharedMaterial.bounceCombine;
                    }
                    sharedMaterial = copy;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                if (value != null)
                    value.owner = this;
            }
        }

        internal abstract bool Contains(Vector3 point);

        /// <summary>How far to move a sphere, and which way, to get it out of this collider.</summary>
        internal abstract bool Push(Vector3 center, float radius, out Vector3 normal, out float depth);

        internal abstract bool Ray(Vector3 origin, Vector3 direction, out float distance);

        internal abstract void Bounds(out Vector3 min, out Vector3 max);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;

        public Vector3 size = Vector3.one;

        // The world box: its center, its unit axes and its half sizes along them.
        void Frame(out Vector3 c, out Vector3 ax, out Vector3 ay, out Vector3 az, out Vector3 half)
        {
            Transform t = transform;
            Quaternion q = t.rotation;
            Vector3 s = t.lossyScale;
            c = t.TransformPoint(center);
            ax = q * Vector3.right;
            ay = q * Vector3.up;
            az = q * Vector3.forward;
            half = new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), Math.Abs(s.z * size.z)) * 0.5f;
        }

        static Vector3 Local(Vector3 v, Vector3 ax, Vector3 ay, Vector3 az)
        {
            return new Vector3(Vector3.Dot(v, ax), Vector3.Dot(v, ay), Vector3.Dot(v, az));
        }

        internal override bool Contains(Vector3 point)
        {
            Frame(out Vector3 c, out Vector3 ax, out Vector3 ay, out Vector3 az, out Vector3 h);
            Vector3 l = Local(point - c, ax, ay, az);
            return Math.Abs(l.x) <= h.x && Math.Abs(l.y) <= h.y && Math.Abs(l.z) <= h.z;
        }

        internal override bool Push(Vector3 point, float radius, out Vector3 normal, out float depth)
        {
            Frame(out Vector3 c, out Vector3 ax, out Vector3 ay, out Vector3 az, out Vector3 h);
            Vector3 l = Local(point - c, ax, ay, az);
            Vector3 d = l - new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            Vector3 n;
            if (d.sqrMagnitude > 1e-12f)
            {
                float dist = d.magnitude;
                n = d / dist;
                depth = radius - dist;
            }
            else
            {
                // The center is inside: out through the nearest face.
                float dx = h.x - Math.Abs(l.x), dy = h.y - Math.Abs(l.y), dz = h.z - Math.Abs(l.z);
                if (dx <= dy && dx <= dz)
                    n = new Vector3(l.x < 0f ? -1f : 1f, 0f, 0f);
                else if (dy <= dz)
                    n = new Vector3(0f, l.y < 0f ? -1f : 1f, 0f);
                else
                    n = new Vector3(0f, 0f, l.z < 0f ? -1f : 1f);
                depth = Math.Min(dx, Math.Min(dy, dz)) + radius;
            }
            normal = ax * n.x + ay * n.y + az * n.z;
            return depth > 0f;
        }

        internal override bool Ray(Vector3 origin, Vector3 direction, out float distance)
        {
            Frame(out Vector3 c, out Vector3 ax, out Vector3 ay, out Vector3 az, out Vector3 h);
            Vector3 o = Local(origin - c, ax, ay, az), d = Local(direction, ax, ay, az);
            float near = 0f, far = float.MaxValue;
            bool hit = Slab(o.x, d.x, h.x, ref near, ref far) && Slab(o.y, d.y, h.y, ref near, ref far) && Slab(o.z, d.z, h.z, ref near, ref far);
            distance = near;
            return hit;
        }

        static bool Slab(float o, float d, float h, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-9f)
                return Math.Abs(o) <= h;
            float t1 = (-h - o) / d, t2 = (h - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Frame(out Vector3 c, out Vector3 ax, out Vector3 ay, out Vector3 az, out Vector3 h);
            Vector3 e = new Vector3(
                Math.Abs(ax.x) * h.x + Math.Abs(ay.x) * h.y + Math.Abs(az.x) * h.z,
                Math.Abs(ax.y) * h.x + Math.Abs(ay.y) * h.y + Math.Abs(az.y) * h.z,
                Math.Abs(ax.z) * h.x + Math.Abs(ay.z) * h.y + Math.Abs(az.z) * h.z);
            min = c - e;
            max = c + e;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;

        public float radius = 0.5f;

        internal Vector3 WorldCenter
        {
            get { return transform.TransformPoint(center); }
        }

        /// <summary>The radius times the largest of the world scale's sizes.</summary>
        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override bool Contains(Vector3 point)
        {
            float r = WorldRadius;
            return (point - WorldCenter).sqrMagnitude <= r * r;
        }

        internal override bool Push(Vector3 point, float radius, out Vector3 normal, out float depth)
        {
            Vector3 d = point - WorldCenter;
            float dist = d.magnitude;
            normal = dist > 1e-6f ? d / dist : Vector3.up;
            depth = WorldRadius + radius - dist;
            return depth > 0f;
        }

        internal override bool Ray(Vector3 origin, Vector3 direction, out float distance)
        {
            Vector3 oc = origin - WorldCenter;
            float r = WorldRadius, b = Vector3.Dot(oc, direction), disc = b * b - (oc.sqrMagnitude - r * r);
            distance = disc < 0f ? -1f : -b - (float)Math.Sqrt(disc);
            return distance >= 0f;
        }

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            float r = WorldRadius;
            Vector3 c = WorldCenter, e = new Vector3(r, r, r);
            min = c - e;
            max = c + e;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;

        public Vector3 point;

        public float distance;

        public Transform transform
        {
            get { return (object)collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Gravity is fixed at (0, -9.81, 0) here, while Unity's Physics.gravity has this only as
        /// its default and can be set.
        /// </summary>
        static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        // Slower hits than this (m/s into the surface) do not bounce, so a body can come to rest.
        const float bounceThreshold = 2f;

        // The trigger pairs that overlapped at the end of the last step.
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(new PairComparer());

        static List<Collider> Colliders()
        {
            return new List<Collider>(Host.Live<Collider>());
        }

        /// <summary>The nearest collider on a layer of the mask that the ray meets within
        /// maxDistance; a collider that holds the origin is not met.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0f)
                return false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(origin))
                    continue;
                if (c.Ray(origin, dir, out float d) && d <= maxDistance && ((object)hitInfo.collider == null || d < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, point = origin + dir * d, distance = d };
            }
            return (object)hitInfo.collider != null;
        }

        /// <summary>One fixed step: every body moves, then the trigger pairs are brought up to date.</summary>
        internal static void Simulate(float dt)
        {
            List<Collider> colliders = Colliders();
            foreach (Rigidbody body in new List<Rigidbody>(Host.Live<Rigidbody>()))
                Move(body, dt, colliders);
            Triggers(colliders);
        }

        static void Move(Rigidbody body, float dt, List<Collider> colliders)
        {
            Vector3 v = body.velocity + body.pendingVelocity + body.pendingAcceleration * dt;
            body.pendingVelocity = Vector3.zero;
            body.pendingAcceleration = Vector3.zero;
            if (body.isKinematic)
                return;
            if (body.useGravity)
                v += gravity * dt;
            v *= 1f / (1f + body.drag * dt);
            Transform t = body.transform;
            t.position += v * dt;
            // Only a non-trigger SphereCollider on the body's own object is pushed out of other
            // colliders, and nothing ever turns a body; Unity collides bodies of every collider
            // shape and rotates them too.
            SphereCollider sphere = body.GetComponent<SphereCollider>();
            if (sphere != null && !sphere.isTrigger)
                Collide(sphere, ref v, colliders);
            body.velocity = v;
        }

        // Pushes the sphere out of every solid collider it sinks into, deepest first, and takes
        // away the velocity into each (bounced back by the materials' bounciness on hard hits).
        static void Collide(SphereCollider sphere, ref Vector3 v, List<Collider> colliders)
        {
            Transform t = sphere.transform;
            Vector3 c = sphere.WorldCenter;
            float r = sphere.WorldRadius;
            var contacts = new List<(float depth, Collider other)>();
            foreach (Collider other in colliders)
                if (!other.isTrigger && other.gameObject != sphere.gameObject && other.Push(c, r, out _, out float depth))
                    contacts.Add((depth, other));
            contacts.Sort((a, b) => b.depth.CompareTo(a.depth));
            foreach (var contact in contacts)
            {
                if (!contact.other.Push(c, r, out Vector3 n, out float depth))
                    continue;
                c += n * depth;
                t.position += n * depth;
                float into = Vector3.Dot(v, n);
                if (into < 0f)
                    v -= n * (into * (1f + (-into > bounceThreshold ? Bounciness(sphere, contact.other) : 0f)));
            }
        }

        static float Bounciness(Collider a, Collider b)
        {
            PhysicMaterial p = a.sharedMaterial, q = b.sharedMaterial;
            float x = p == null ? 0f : p.bounciness, y = q == null ? 0f : q.bounciness;
            bool max = (p != null && p.bounceCombine == PhysicMaterialCombine.Maximum)
                || (q != null && q.bounceCombine == PhysicMaterialCombine.Maximum);
            return max ? Math.Max(x, y) : (x + y) / 2f;
        }

        // Enter for pairs (one of them a trigger) that overlap now and did not, exit for pairs that
        // stopped; a pair whose collider was destroyed, deactivated or removed just drops.
        static void Triggers(List<Collider> colliders)
        {
            int count = colliders.Count;
            var min = new Vector3[count];
            var max = new Vector3[count];
            for (int i = 0; i < count; i++)
                colliders[i].Bounds(out min[i], out max[i]);
            var now = new HashSet<(Collider, Collider)>(new PairComparer());
            for (int i = 0; i < count; i++)
            {
                for (int j = i + 1; j < count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any pair with a trigger in it counts here, even when neither object has a
                    // Rigidbody; Unity sends trigger messages only when at least one of the two
                    // has one.
                    if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject)
                        continue;
                    if (max[i].x < min[j].x || min[i].x > max[j].x || max[i].y < min[j].y || min[i].y > max[j].y
                        || max[i].z < min[j].z || min[i].z > max[j].z || !Overlap(a, b))
                        continue;
                    now.Add(touching.Contains((b, a)) ? (b, a) : (a, b));
                }
            }
            var live = new HashSet<Collider>(colliders);
            var ended = new List<(Collider, Collider)>();
            foreach (var pair in touching)
                if (!now.Contains(pair) && live.Contains(pair.Item1) && live.Contains(pair.Item2))
                    ended.Add(pair);
            var started = new List<(Collider, Collider)>();
            foreach (var pair in now)
                if (!touching.Contains(pair))
                    started.Add(pair);
            touching = now;
            foreach (var (a, b) in ended)
            {
                Send(a, "OnTriggerExit", b);
                Send(b, "OnTriggerExit", a);
            }
            foreach (var (a, b) in started)
            {
                Send(a, "OnTriggerEnter", b);
                Send(b, "OnTriggerEnter", a);
            }
        }

        // Two boxes overlap when their world bounds do (tested before this is called).
        static bool Overlap(Collider a, Collider b)
        {
            SphereCollider s = a as SphereCollider ?? b as SphereCollider;
            // Two boxes count as overlapping as soon as their axis-aligned world bounds meet, so
            // rotated boxes can touch here where Unity, which tests the boxes themselves, finds no
            // overlap.
            if ((object)s == null)
                return true;
            Collider other = ReferenceEquals(s, a) ? b : a;
            return other.Push(s.WorldCenter, s.WorldRadius, out _, out _);
        }

        static void Send(Collider to, string message, Collider other)
        {
            if (to && to.gameObject.activeInHierarchy)
                to.gameObject.SendMessageInternal(message, other);
        }

        sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) p, (Collider, Collider) q)
            {
                return ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2);
            }

            public int GetHashCode((Collider, Collider) p)
            {
                return RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2);
            }
        }
    }
}
