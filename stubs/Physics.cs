// Stand-in for the game engine (UnityEngine), not the engine: a plain physics of axis-aligned boxes
// that fall, rest on what has no Rigidbody, and send trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An axis-aligned box; it does not turn with its object.</summary>
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size;
        public bool isTrigger;

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;
    }

    public class Collision
    {
        internal Collision(Collider other) => gameObject = other.gameObject;

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public Vector3 velocity;
        public bool useGravity = true;

        /// <summary>
        /// Any mode other than Force acts here as an impulse divided by mass, while Unity applies
        /// Acceleration and VelocityChange without mass and scales Acceleration by the step time.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force / mass * (mode == ForceMode.Force ? Time.deltaTime : 1);
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().ToList();

        /// <summary>How far apart two boxes lie along the axis where they are farthest apart; below 0 they overlap.</summary>
        static float Gap(Collider a, Collider b) => Gap(a.min, a.max, b.min, b.max);

        static float Gap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax)
        {
            float gap = float.MinValue;
            for (int axis = 0; axis < 3; axis++)
                gap = Math.Max(gap, Math.Max(aMin[axis] - bMax[axis], bMin[axis] - aMax[axis]));
            return gap;
        }

        /// <summary>The nearest solid box that the ray enters within maxDistance; a box holding the ray's start is passed over.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            // Trigger boxes are never hit here, while Unity's default Queries Hit Triggers setting
            // lets raycasts hit triggers.
            foreach (var box in Live().Where(c => !c.isTrigger))
            {
                Vector3 min = box.min, max = box.max;
                float enter = 0, leave = maxDistance;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float start = ray.origin[axis], step = ray.direction[axis];
                    inside &= start > min[axis] && start < max[axis];
                    if (Math.Abs(step) < 1e-9f)
                    {
                        if (start < min[axis] || start > max[axis])
                            leave = -1;
                        continue;
                    }
                    float near = (min[axis] - start) / step, far = (max[axis] - start) / step;
                    enter = Math.Max(enter, Math.Min(near, far));
                    leave = Math.Min(leave, Math.Max(near, far));
                }
                if (!inside && enter <= leave && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, transform = box.transform };
                }
            }
            return nearest <= maxDistance;
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var colliders = Live();
            var statics = colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody>() == null).ToList();
            foreach (var body in colliders.Select(c => c.GetComponent<Rigidbody>()).Where(b => b != null).Distinct())
            {
                if (body.useGravity)
                    body.velocity.y -= 9.81f * dt;
                body.velocity *= Math.Max(0, 1 - body.drag * dt);
                body.transform.position += body.velocity * dt;
                foreach (var box in body.gameObject.components.OfType<Collider>().Where(c => !c.isTrigger))
                    foreach (var ground in statics.Where(s => Gap(box, s) < 0))
                    {
                        // An overlap with a static box is always resolved by lifting the body onto
                        // that box's top, never by pushing it sideways or down as Unity's solver
                        // can.
                        body.transform.position += new Vector3(0, ground.max.y - box.min.y, 0);
                        body.velocity.y = Math.Max(body.velocity.y, 0);
                    }
            }

            // Each box's world bounds once a step, not once for every pair it is tested in.
            var bounds = colliders.Select(c => (min: c.min, max: c.max)).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && !(a.isTrigger && b.isTrigger) && Gap(bounds[i].min, bounds[i].max, bounds[j].min, bounds[j].max) <= 0.01f)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now)
            {
                // Solid contacts get OnCollisionStay and OnCollisionExit but never
                // OnCollisionEnter, which Unity sends, and triggers get no OnTriggerStay.
                if (!(a.isTrigger || b.isTrigger))
                {
                    Engine.Send(a.gameObject, "OnCollisionStay", new Collision(b));
                    Engine.Send(b.gameObject, "OnCollisionStay", new Collision(a));
                }
                else if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter", a);
                }
            }
            // A destroyed or hidden object's contacts end without messages.
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && !now.Contains((p.Item2, p.Item1))))
            {
                if (a.destroyed || b.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                    continue;
                bool trigger = a.isTrigger || b.isTrigger;
                Engine.Send(a.gameObject, trigger ? "OnTriggerExit" : "OnCollisionExit", trigger ? b : new Collision(b));
                Engine.Send(b.gameObject, trigger ? "OnTriggerExit" : "OnCollisionExit", trigger ? a : new Collision(a));
            }
            touching = now;
        }
    }
}
