// A stand-in for the Unity engine: plain physics. Colliders are world-aligned boxes; bodies move by
// their velocity each fixed step (no gravity, no solid contacts); colliders that start to overlap
// send OnTriggerEnter to both sides.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool freezeRotation;
        public RigidbodyConstraints constraints;
        public float mass = 1;
        public float drag;

        /// <summary>
        /// The position is set at once, where Unity makes the move during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
        public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque / mass * Time.fixedDeltaTime; }

        /// <summary>
        /// No gravity is applied, unlike Unity, where a non-kinematic Rigidbody falls under gravity
        /// by default. Only velocity, drag and angular velocity move it.
        /// </summary>
        internal void Step(float dt)
        {
            if (isKinematic) return;
            velocity = velocity * Math.Max(0, 1 - drag * dt);
            Vector3 v = velocity;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            transform.position = transform.position + v * dt;
            if (freezeRotation) return;
            Vector3 w = angularVelocity;
            if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
            if (w.magnitude > 0) transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        bool on = true;
        public bool enabled { get { return on; } set { on = value; } }
        public Vector3 center;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        protected virtual Vector3 LocalSize() { return Vector3.one; }

        // The world box around the collider's local box.
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            // A rotated collider becomes the world-aligned box around its eight corners. For a
            // cube turned 45 degrees about y, that box is about 1.41 wide in x and z. Unity keeps
            // the collider's own oriented shape, so rays and overlaps here can hit space Unity's
            // collider does not cover.
            Vector3 h = LocalSize() / 2;
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }

        internal bool Live { get { return on && !destroyed && !gameObject.destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        protected override Vector3 LocalSize() { return size; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        /// <summary>
        /// The sphere counts as its bounding cube, so rays and overlaps can hit its corners where
        /// Unity's sphere would not.
        /// </summary>
        protected override Vector3 LocalSize() { return Vector3.one * radius * 2; }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public int direction = 1;
        protected override Vector3 LocalSize()
        {
            Vector3 s = Vector3.one * radius * 2;
            // The capsule likewise becomes a box, with no rounded ends as in Unity.
            float along = Math.Max(height, radius * 2);
            if (direction == 0) s.x = along; else if (direction == 1) s.y = along; else s.z = along;
            return s;
        }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        protected override Vector3 LocalSize() { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        internal static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Engine.colliders)
            {
                if (!c.Live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 min, max;
                c.Bounds(out min, out max);
                float t;
                if (Slab(origin, d, min, max, out t) && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
                }
            }
            return hitInfo.collider != null;
        }

        // Entry distance of the ray into the box; a ray starting inside the box does not hit it.
        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tEnter)
        {
            float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { tEnter = 0; return false; }
                    continue;
                }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                t0 = Math.Max(t0, Math.Min(a, b));
                t1 = Math.Min(t1, Math.Max(a, b));
            }
            tEnter = t0;
            return t0 <= t1 && t0 >= 0;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Engine.colliders)
            {
                if (!c.Live) continue;
                Vector3 min, max;
                c.Bounds(out min, out max);
                Vector3 q = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                if (Vector3.Distance(q, position) <= radius) found.Add(c);
            }
            return found.ToArray();
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody rb in Engine.bodies.ToArray())
                if (!rb.destroyed && rb.gameObject.activeInHierarchy) rb.Step(dt);

            // Any two live overlapping colliders on different objects and bodies count here,
            // whether or not either is a trigger or has a Rigidbody. Unity instead needs a trigger
            // collider and a Rigidbody on one side. Only OnTriggerEnter is sent from this step; no
            // stay, exit or collision messages are sent as Unity would send them.
            List<Collider> live = Engine.colliders.FindAll(c => c.Live);
            Vector3[] mins = new Vector3[live.Count], maxs = new Vector3[live.Count];
            Rigidbody[] rbs = new Rigidbody[live.Count];
            for (int i = 0; i < live.Count; i++) { live[i].Bounds(out mins[i], out maxs[i]); rbs[i] = live[i].attachedRigidbody; }
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    if (live[i].gameObject == (object)live[j].gameObject || (rbs[i] != null && rbs[i] == (object)rbs[j])) continue;
                    if (mins[i].x > maxs[j].x || mins[j].x > maxs[i].x || mins[i].y > maxs[j].y || mins[j].y > maxs[i].y || mins[i].z > maxs[j].z || mins[j].z > maxs[i].z) continue;
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(live[i], live[j]);
                    now.Add(pair);
                    if (!contacts.Contains(pair)) entered.Add(pair);
                }
            contacts = now;
            foreach (KeyValuePair<Collider, Collider> p in entered)
            {
                Enter(p.Key, p.Value);
                Enter(p.Value, p.Key);
            }
        }

        static void Enter(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed) return;
            Rigidbody rb = self.attachedRigidbody;
            Engine.Send(self.gameObject, "OnTriggerEnter", other, false);
            if (rb != null && rb.gameObject != (object)self.gameObject) Engine.Send(rb.gameObject, "OnTriggerEnter", other, false);
        }
    }
}
