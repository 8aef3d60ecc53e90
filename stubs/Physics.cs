// Stand-in for the Unity engine: simple physics. Rigidbodies move under gravity and the forces
// applied to them; colliders that start to overlap are reported; there is no collision response.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public sealed class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float maxAngularVelocity = 7;

        /// <summary>The change of velocity that a push gives within one fixed step; the inertia is 1.</summary>
        Vector3 Change(Vector3 push, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return push / mass * Time.fixedDeltaTime;
                case ForceMode.Acceleration: return push * Time.fixedDeltaTime;
                case ForceMode.Impulse: return push / mass;
                default: return push;
            }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += Change(force, mode); }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity += Change(torque, mode);
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            AddTorque(transform.rotation * torque, mode);
        }

        /// <summary>Pushes away from the centre, weaker with distance, nothing beyond the radius.</summary>
        public void AddExplosionForce(float force, Vector3 position, float radius)
        {
            Vector3 dir = transform.position - position;
            float d = dir.magnitude;
            if (d > radius) return;
            AddForce((d < 1e-5f ? Vector3.up : dir.normalized) * force * (1 - d / radius));
        }

        internal void Step(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 1e-5f)
                transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual bool Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; return true; }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>The world box around the turned collider.</summary>
        internal override bool Bounds(out Vector3 min, out Vector3 max)
        {
            Quaternion r = transform.rotation;
            Vector3 c = transform.TransformPoint(center.x, center.y, center.z);
            Vector3 ax = r * new Vector3(size.x / 2, 0, 0), ay = r * new Vector3(0, size.y / 2, 0), az = r * new Vector3(0, 0, size.z / 2);
            Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            min = c - e;
            max = c + e;
            return true;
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
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return Engine.objects.Where(g => g.inScene && g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Each collider is tested as the world-aligned box from Bounds, so a turned box
            // reaches into corners it does not fill; Unity's OverlapSphere tests the collider's
            // real shape.
            return Colliders().Where(c =>
            {
                c.Bounds(out var min, out var max);
                var p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                return Vector3.Distance(p, position) <= radius;
            }).ToArray();
        }

        /// <summary>Moves the bodies, then reports each pair of colliders that starts to overlap.</summary>
        internal static void Step()
        {
            foreach (var g in Engine.objects.Where(g => g.inScene && g.activeInHierarchy).ToList())
                foreach (var body in g.components.OfType<Rigidbody>().ToList())
                    body.Step(Time.fixedDeltaTime);

            var all = Colliders();
            var boxes = all.Select(c => { c.Bounds(out var min, out var max); return (c, min, max); }).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var a = boxes[i];
                    var b = boxes[j];
                    if (a.c.transform.root == b.c.transform.root) continue;
                    // Any two overlapping colliders are reported even when neither has a
                    // Rigidbody, and overlap is judged on world-aligned boxes; in Unity a
                    // collision or trigger message needs a Rigidbody on at least one of the two,
                    // and the real shapes are tested.
                    if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y || a.max.z < b.min.z || b.max.z < a.min.z) continue;
                    now.Add((a.c, b.c));
                    if (touching.Contains((a.c, b.c))) continue;
                    var point = (new Vector3(Math.Max(a.min.x, b.min.x), Math.Max(a.min.y, b.min.y), Math.Max(a.min.z, b.min.z))
                        + new Vector3(Math.Min(a.max.x, b.max.x), Math.Min(a.max.y, b.max.y), Math.Min(a.max.z, b.max.z))) / 2;
                    Report(a.c, b.c, point);
                    Report(b.c, a.c, point);
                }
            // Only the start of an overlap is sent; Unity also sends stay and exit messages while
            // and after two colliders touch.
            touching = now;
        }

        static void Report(Collider self, Collider other, Vector3 point)
        {
            if (self.destroyed || !self.gameObject.activeInHierarchy) return;
            bool trigger = self.isTrigger || other.isTrigger;
            var message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
            object arg = trigger ? (object)other : new Collision { collider = other, contacts = new[] { new ContactPoint { point = point } } };
            foreach (var c in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (c.enabled && !c.destroyed) Engine.Send(c, message, arg);
        }
    }
}
