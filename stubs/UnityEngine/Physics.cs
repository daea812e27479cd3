// A plain stand-in for the Unity engine: bodies that move by their velocity, sphere colliders that
// report when they start to touch, rays, and navigation agents that walk straight to their goal.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    /// <summary>A sphere of radius about the object's position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<T> Live<T>() where T : Component => Engine.All<T>().Where(c => c.gameObject.activeInHierarchy).ToList();

        static bool HasBody(Collider c)
        {
            for (var t = c.transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() != null) return true;
            return false;
        }

        /// <summary>Moves the bodies, then tells both sides of each pair that starts to touch, where one
        /// side has a body: OnTriggerEnter when either is a trigger, else OnCollisionEnter.</summary>
        internal static void Step()
        {
            foreach (var body in Live<Rigidbody>()) if (!body.isKinematic) body.transform.position += body.velocity * Time.fixedDeltaTime;
            var colliders = Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((HasBody(a) || HasBody(b)) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) now.Add((a, b));
                }
            var started = now.Where(p => !touching.Contains(p)).ToList();
            touching = now;
            foreach (var (a, b) in started)
            {
                if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                }
            }
        }

        /// <summary>The nearest solid collider the ray meets within maxDistance, leaving out any the ray starts in.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var dir = direction.normalized;
            foreach (var c in Live<Collider>().Where(c => !c.isTrigger))
            {
                var to = c.transform.position - origin;
                float along = Vector3.Dot(to, dir), off = to.sqrMagnitude - along * along, r2 = c.radius * c.radius;
                if (to.sqrMagnitude <= r2 || off > r2) continue;
                float distance = along - MathF.Sqrt(r2 - off);
                if (distance < 0 || distance > maxDistance || (hitInfo.transform != null && distance >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { transform = c.transform, distance = distance };
            }
            return hitInfo.transform != null;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination over the ground (its height stays) at its speed, facing
    /// the way it goes; the path is there at once.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        Vector3 goal;

        public bool pathPending => false;
        public bool hasPath { get; private set; }
        public Vector3 velocity { get; private set; }
        public Vector3 destination { get => goal; set { goal = value; hasPath = true; } }
        public float remainingDistance => Ahead().magnitude;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        Vector3 Ahead()
        {
            var to = goal - transform.position;
            to.y = 0;
            return to;
        }

        internal void Step()
        {
            if (!hasPath) return;
            var to = Ahead();
            if (to.magnitude <= speed * Time.deltaTime)
            {
                transform.position += to;
                hasPath = false;
                velocity = Vector3.zero;
                return;
            }
            velocity = to.normalized * speed;
            transform.position += velocity * Time.deltaTime;
            transform.rotation = Quaternion.Euler(0, MathF.Atan2(to.x, to.z) * 180 / MathF.PI, 0);
        }
    }
}
