// Stand-in for the Unity engine's physics, kept plain: a Rigidbody moves by its velocity and
// gravity; a BoxCollider is an axis-aligned box from its object's position and scale. A body that
// meets a solid box stops at its face, with OnCollisionEnter and, when they part, OnCollisionExit;
// a trigger box it enters gives OnTriggerEnter to both.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        internal readonly HashSet<Collider> touching = new HashSet<Collider>();
        internal readonly HashSet<Collider> inside = new HashSet<Collider>();
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;

        /// <summary>
        /// A collider that is not a BoxCollider has no size here, because its bounds shrink to its
        /// object's position; in Unity, spheres, capsules and meshes have their own extents.
        /// </summary>
        internal virtual Vector3 Min { get { return transform.position; } }
        internal virtual Vector3 Max { get { return transform.position; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The box ignores rotation, since its half-extents and center come only from position and
        /// lossyScale and so it always stays axis-aligned; Unity turns a BoxCollider and its center
        /// with its transform.
        /// </summary>
        internal Vector3 Half
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2;
            }
        }

        internal Vector3 Center
        {
            get { return transform.position + Vector3.Scale(transform.lossyScale, center); }
        }

        internal override Vector3 Min { get { return Center - Half; } }
        internal override Vector3 Max { get { return Center + Half; } }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public ContactPoint[] contacts;
        public Vector3 relativeVelocity;
    }

    public static class LayerMask
    {
        /// <summary>The built-in layers and this project's own (its tag manager's "Road").</summary>
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Road" };

        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(names, layerName);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        const float Skin = 0.02f;

        static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

        static Vector3 With(Vector3 v, int axis, float value)
        {
            if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value;
            return v;
        }

        static bool Overlap(Collider a, Collider b, float grow)
        {
            Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
            for (int i = 0; i < 3; i++)
            {
                if (Get(aMax, i) + grow <= Get(bMin, i) + 1e-4f || Get(aMin, i) - grow >= Get(bMax, i) - 1e-4f)
                    return false;
            }
            return true;
        }

        static Vector3 Closest(Vector3 p, Collider box)
        {
            Vector3 min = box.Min, max = box.Max;
            return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
        }

        internal static void Step(float dt)
        {
            List<Collider> colliders = PlayerLoop.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            // Kinematic bodies are skipped entirely, so they get no collision or trigger messages
            // here; in Unity, a kinematic body that enters a trigger still sends OnTriggerEnter.
            foreach (Rigidbody body in PlayerLoop.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(b => b && !b.isKinematic).ToList())
            {
                if (body.useGravity)
                    body.velocity += gravity * dt;
                Collider own = body.GetComponent<Collider>();
                if (own == null || !own.enabled)
                {
                    body.transform.position += body.velocity * dt;
                    continue;
                }
                List<Collider> solids = colliders.Where(c => !c.isTrigger && c.gameObject != body.gameObject).ToList();
                Vector3 hitVelocity = -body.velocity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float move = Get(body.velocity, axis) * dt;
                    if (move == 0)
                        continue;
                    body.transform.position = With(body.transform.position, axis, Get(body.transform.position, axis) + move);
                    foreach (Collider other in solids.Where(o => Overlap(own, o, 0)))
                    {
                        float push = move > 0 ? Get(other.Min, axis) - Get(own.Max, axis) : Get(other.Max, axis) - Get(own.Min, axis);
                        body.transform.position = With(body.transform.position, axis, Get(body.transform.position, axis) + push);
                        body.velocity = With(body.velocity, axis, 0);
                    }
                }
                Vector3 middle = (own.Min + own.Max) / 2;
                var touching = new HashSet<Collider>(solids.Where(o => Overlap(own, o, Skin)));
                var inside = new HashSet<Collider>(colliders.Where(o => o.isTrigger && o.gameObject != body.gameObject && Overlap(own, o, 0)));
                List<Collider> entered = touching.Except(body.touching).ToList();
                List<Collider> left = body.touching.Where(o => o && o.gameObject.activeInHierarchy).Except(touching).ToList();
                List<Collider> triggered = inside.Except(body.inside).ToList();
                body.touching.Clear();
                body.touching.UnionWith(touching);
                body.inside.Clear();
                body.inside.UnionWith(inside);
                // Only collision Enter and Exit and trigger Enter are sent; this stub never sends
                // OnCollisionStay, OnTriggerStay or OnTriggerExit as Unity does.
                foreach (Collider other in entered)
                    Send("OnCollisionEnter", body, own, other, Closest(middle, other), hitVelocity);
                foreach (Collider other in left)
                    Send("OnCollisionExit", body, own, other, Closest(middle, other), -body.velocity);
                foreach (Collider other in triggered)
                {
                    if (other)
                        other.gameObject.SendMessage("OnTriggerEnter", own);
                    if (other && body)
                        body.gameObject.SendMessage("OnTriggerEnter", other);
                }
            }
        }

        static void Send(string message, Rigidbody body, Collider own, Collider other, Vector3 point, Vector3 relative)
        {
            var contacts = new[] { new ContactPoint { point = point } };
            body.gameObject.SendMessage(message, new Collision { gameObject = other.gameObject, collider = other, contacts = contacts, relativeVelocity = relative });
            other.gameObject.SendMessage(message, new Collision { gameObject = body.gameObject, collider = own, contacts = contacts, relativeVelocity = -relative });
        }
    }
}
