// Stand-in for the engine (not the engine itself): colliders, ray and sphere queries, rigid bodies and
// nav agents, in their plainest form.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        /// <summary>
        /// This stub always gives the collider's own transform. Unity gives the attached
        /// Rigidbody's transform when there is one.
        /// </summary>
        public Transform transform => collider?.transform;
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>Distance along a normalized ray to where it enters the collider, or -1.</summary>
        internal abstract float Cast(Vector3 origin, Vector3 dir);
        internal abstract Vector3 ClosestPoint(Vector3 p);

        internal float Scale
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal static float CastSphere(Vector3 origin, Vector3 dir, Vector3 center, float radius)
        {
            Vector3 oc = origin - center;
            float b = Vector3.Dot(oc, dir), c = Vector3.Dot(oc, oc) - radius * radius, h = b * b - c;
            if (h < 0 || c < 0) return -1;
            float t = b * -1 - (float)Math.Sqrt(h);
            return t >= 0 ? t : -1;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override float Cast(Vector3 origin, Vector3 dir)
        {
            Vector3 o = transform.InverseTransformPoint(origin) - center, d = transform.InverseTransformPoint(origin + dir) - transform.InverseTransformPoint(origin);
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9)
                {
                    if (Math.Abs(os[i]) > hs[i]) return -1;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p) - center;
            l = new Vector3(Mathf.Clamp(l.x, -size.x / 2, size.x / 2), Mathf.Clamp(l.y, -size.y / 2, size.y / 2), Mathf.Clamp(l.z, -size.z / 2, size.z / 2));
            return transform.TransformPoint(l + center);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override float Cast(Vector3 origin, Vector3 dir) => CastSphere(origin, dir, transform.TransformPoint(center), radius * Scale);

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c = transform.TransformPoint(center);
            return (p - c).magnitude <= radius * Scale ? p : c + (p - c).normalized * radius * Scale;
        }
    }

    /// <summary>Along its local Y axis.</summary>
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;

        void Segment(out Vector3 a, out Vector3 b, out float r)
        {
            Vector3 s = transform.lossyScale;
            r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
            float half = Math.Max(0, height / 2 * Math.Abs(s.y) - r);
            Vector3 c = transform.TransformPoint(center);
            a = c + transform.up * half;
            b = c - transform.up * half;
        }

        internal override float Cast(Vector3 origin, Vector3 dir)
        {
            Segment(out Vector3 a, out Vector3 b, out float r);
            float best = float.MaxValue;
            foreach (Vector3 end in new[] { a, b })
            {
                float t = CastSphere(origin, dir, end, r);
                if (t >= 0) best = Math.Min(best, t);
            }
            Vector3 ba = a - b, oa = origin - b;
            float baba = Vector3.Dot(ba, ba), bard = Vector3.Dot(ba, dir), baoa = Vector3.Dot(ba, oa), rdoa = Vector3.Dot(dir, oa), oaoa = Vector3.Dot(oa, oa);
            float qa = baba - bard * bard, qb = baba * rdoa - baoa * bard, qc = baba * oaoa - baoa * baoa - r * r * baba, h = qb * qb - qa * qc;
            if (qa > 1e-9 && h >= 0 && qc > 0)
            {
                float t = (-qb - (float)Math.Sqrt(h)) / qa, y = baoa + t * bard;
                if (t >= 0 && y > 0 && y < baba) best = Math.Min(best, t);
            }
            return best == float.MaxValue ? -1 : best;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Segment(out Vector3 a, out Vector3 b, out float r);
            Vector3 ab = a - b;
            float k = Vector3.Dot(ab, ab) < 1e-9 ? 0 : Mathf.Clamp01(Vector3.Dot(p - b, ab) / Vector3.Dot(ab, ab));
            Vector3 onAxis = b + ab * k;
            return (p - onAxis).magnitude <= r ? p : onAxis + (p - onAxis).normalized * r;
        }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true, isKinematic, freezeRotation;
        [NonSerialized] internal Collider touching;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // The velocity changes at once, even on a kinematic body. Unity applies forces at the
            // next physics step and ignores them on kinematic bodies.
            velocity += mode == ForceMode.Force ? force * Time.fixedDeltaTime / mass : force / mass;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Collider thisCollider, otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Gravity is fixed here. Unity's Physics.gravity can be set.
        /// </summary>
        public static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        const float Skin = 1e-3f;

        static IEnumerable<Collider> Colliders(int layerMask) =>
            Engine.SceneObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

        /// <summary>
        /// A mask of -1 includes every layer, including Ignore Raycast. Unity's default mask skips
        /// that layer.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) =>
            RaycastAll(origin, direction, maxDistance, -1);

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            Vector3 dir = direction.normalized;
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask))
            {
                float t = c.Cast(origin, dir);
                if (t >= 0 && t <= maxDistance) hits.Add(new RaycastHit { point = origin + dir * t, distance = t, collider = c });
            }
            // Hits come nearest first here. Unity's RaycastAll gives no order.
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(origin, direction, out hitInfo, maxDistance, -1);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, -1);

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders(-1).Where(c => (c.ClosestPoint(position) - position).magnitude <= radius).ToArray();

        /// <summary>
        /// Moves each non-kinematic body by its velocity (gravity first) and tests the segment its position
        /// travels: it stops at the first solid collider, and goes on through triggers.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider> colliders = Colliders(-1).ToList();
            foreach (Rigidbody body in Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (body.destroyed || body.isKinematic) continue;
                if (body.useGravity) body.velocity += gravity * dt;
                Vector3 from = body.transform.position, step = body.velocity * dt;
                float length = step.magnitude;
                if (length < 1e-7f) continue;
                Vector3 dir = step / length;
                Collider own = colliders.FirstOrDefault(c => c.attachedRigidbody == body);
                Vector3 end = from + step, start = from - dir * Skin;
                Collider solid = null;
                // Cast from a skin behind the body, so that each point of its path belongs to exactly one step.
                foreach (var (c, t) in colliders.Where(c => !c.destroyed && c.attachedRigidbody != body)
                    .Select(c => (c, t: c.Cast(start, dir))).Where(h => h.t >= 0 && h.t < length).OrderBy(h => h.t).ToList())
                {
                    if (own == null) break;
                    if (c.isTrigger)
                    {
                        Send(c, "OnTriggerEnter", own);
                        Send(own, "OnTriggerEnter", c);
                        continue;
                    }
                    solid = c;
                    end = start + dir * t;
                    body.velocity = Vector3.zero;
                    if (body.touching != c)
                    {
                        Send(c, "OnCollisionEnter", new Collision { collider = own, contacts = new[] { new ContactPoint { point = end, thisCollider = c, otherCollider = own } } });
                        Send(own, "OnCollisionEnter", new Collision { collider = c, contacts = new[] { new ContactPoint { point = end, thisCollider = own, otherCollider = c } } });
                    }
                    break;
                }
                body.touching = solid;
                body.transform.position = end;
            }
        }

        /// <summary>A message goes to the collider's object and, when its body is on another object, to that one too.</summary>
        static void Send(Collider c, string message, object argument)
        {
            c.gameObject.SendMessage(message, argument);
            GameObject bodyObject = c.attachedRigidbody?.gameObject;
            if (bodyObject != null && bodyObject != c.gameObject) bodyObject.SendMessage(message, argument);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        [NonSerialized] bool going;
        /// <summary>
        /// Setting this property only stores the point and starts no movement, unlike Unity, where
        /// it acts like SetDestination.
        /// </summary>
        public Vector3 destination { get; set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            going = true;
            // The result is true in every case. Unity's SetDestination returns false when the
            // destination cannot be requested.
            return true;
        }

        /// <summary>Walks straight toward the destination at its speed, in x and z only: it keeps its own height.</summary>
        internal void Advance(float dt)
        {
            Vector3 from = transform.position;
            if (going) transform.position = Vector3.MoveTowards(from, new Vector3(destination.x, from.y, destination.z), speed * dt);
        }
    }
}
