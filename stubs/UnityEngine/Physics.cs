// A plain stand-in for the Unity engine's physics and camera, written from the game's calls: every
// collider is a sphere, bodies move by their velocity with no gravity, and rays find the nearest
// sphere. It is no physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        /// <summary>The sphere's radius, set by the host program.</summary>
        public float radius = 0.5f;
    }

    public class CharacterController : Collider { }

    /// <summary>A body of mass 1: AddForce's force changes the velocity at the next physics step.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;
        internal Vector3 force;
        internal HashSet<Collider> touching = new HashSet<Collider>();

        public void AddForce(Vector3 force) { this.force = this.force + force; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        /// <summary>The nearest active collider on the ray; one that holds the ray's start is passed over.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                Vector3 fromCentre = ray.origin - c.transform.position;
                float along = Dot(fromCentre, ray.direction), outside = Dot(fromCentre, fromCentre) - c.radius * c.radius;
                if (outside <= 0 || along * along - outside < 0) continue;
                float distance = -along - MathF.Sqrt(along * along - outside);
                if (distance < 0 || distance >= nearest) continue;
                nearest = distance;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = c };
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Moves each active body by its velocity for one step; a body whose collider reaches or
        /// passes through another sends OnCollisionEnter to both objects, once per contact.
        /// </summary>
        internal static void Simulate()
        {
            var colliders = Colliders();
            foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b).ToList())
            {
                body.velocity = body.velocity + body.force * Engine.Step;
                body.force = Vector3.zero;
                Vector3 start = body.transform.position, move = body.velocity * Engine.Step;
                body.transform.position = start + move;
                Collider own = body.GetComponent<Collider>();
                if (!own || body.gameObject.destroyed) continue;
                var touching = new HashSet<Collider>();
                foreach (Collider other in colliders)
                {
                    if (other.gameObject == body.gameObject || ignored.Contains((own, other)) || !other.gameObject.activeInHierarchy) continue;
                    float share = Dot(move, move) == 0 ? 0 : Math.Clamp(Dot(other.transform.position - start, move) / Dot(move, move), 0, 1);
                    Vector3 gap = start + move * share - other.transform.position;
                    if (Dot(gap, gap) > (own.radius + other.radius) * (own.radius + other.radius)) continue;
                    touching.Add(other);
                    if (body.touching.Contains(other)) continue;
                    Engine.SendToObject(body.gameObject, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
                    Engine.SendToObject(other.gameObject, "OnCollisionEnter", new Collision { gameObject = body.gameObject });
                }
                body.touching = touching;
            }
        }

        static List<Collider> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    }

    public class Camera : Behaviour
    {
        const float FieldOfView = 60;

        /// <summary>The camera on the active object tagged "MainCamera".</summary>
        public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

        /// <summary>The ray from the camera through a point of the view, (0, 0) bottom left to (1, 1) top right.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            float tan = MathF.Tan(FieldOfView / 2 * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            Vector3 direction = transform.rotation * new Vector3((2 * position.x - 1) * tan * aspect, (2 * position.y - 1) * tan, 1);
            return new Ray { origin = transform.position, direction = direction * (1 / MathF.Sqrt(Physics.Dot(direction, direction))) };
        }
    }
}
