// A stand-in for the Unity engine: sphere colliders, rays, overlaps, collision messages, a character
// controller on a flat ground at y = 0, and the layer names of the project's TagManager.asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        /// <summary>The other collider.</summary>
        public Collider collider { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        internal static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

        static SphereCollider[] Colliders()
        {
            return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<SphereCollider>())
                .Where(c => c != null && c.enabled).ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>The nearest collider the ray enters; one it starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            foreach (SphereCollider collider in Colliders())
            {
                Vector3 fromCentre = origin - collider.transform.position;
                float along = Vector3.Dot(fromCentre, dir);
                float outside = fromCentre.sqrMagnitude - collider.radius * collider.radius;
                float disc = along * along - outside;
                if (outside <= 0f || disc < 0f)
                    continue;
                float distance = -along - (float)Math.Sqrt(disc);
                if (distance < 0f || distance > maxDistance || (hitInfo.collider != null && distance >= hitInfo.distance))
                    continue;
                hitInfo = new RaycastHit { collider = collider, distance = distance };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0
                && Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
        }

        /// <summary>OnCollisionEnter and OnCollisionExit to both objects as two colliders start or stop touching.</summary>
        internal static void Collide()
        {
            // Any two enabled sphere colliders that overlap get the messages here, with no
            // Rigidbody needed. Unity sends OnCollisionEnter and OnCollisionExit only when one of
            // the pair has a non-kinematic Rigidbody.
            SphereCollider[] colliders = Colliders();
            HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                    if (Vector3.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now.Except(touching))
                Message(pair, "OnCollisionEnter");
            foreach (var pair in touching.Except(now))
                Message(pair, "OnCollisionExit");
            touching = now;
        }

        static void Message((SphereCollider a, SphereCollider b) pair, string message)
        {
            pair.a.SendMessage(message, new Collision { collider = pair.b });
            pair.b.SendMessage(message, new Collision { collider = pair.a });
        }
    }

    public class CharacterController : Component
    {
        float fallSpeed;

        /// <summary>Moves at speed per second across the ground, and falls to it.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            fallSpeed += 9.81f * Time.deltaTime;
            Move(new Vector3(speed.x, -fallSpeed, speed.z) * Time.deltaTime);
            if (transform.position.y <= 0f)
                fallSpeed = 0f;
            return fallSpeed == 0f;
        }

        /// <summary>
        /// Returns nothing and stops at no collider, only at the ground at y = 0. Unity's Move
        /// collides with the scene and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 position = transform.position + motion;
            transform.position = new Vector3(position.x, Math.Max(0f, position.y), position.z);
        }
    }

    public static class LayerMask
    {
        static string[] layers;

        /// <summary>The layer's index in ProjectSettings/TagManager.asset, read once, or -1.</summary>
        public static int NameToLayer(string layerName)
        {
            if (layers == null)
            {
                string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"));
                int start = Array.FindIndex(lines, line => line.Trim() == "layers:");
                layers = lines.Skip(start + 1).TakeWhile(line => start >= 0 && line.TrimStart().StartsWith("-"))
                    .Select(line => line.Trim().Substring(1).Trim()).ToArray();
            }
            return Array.IndexOf(layers, layerName);
        }
    }
}
