// Stand-in for the engine's physics: colliders are spheres at their transforms; Raycast and
// OverlapSphere test against them; rigidbodies keep their values. Nothing is simulated: trigger and
// collision messages are sent by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
    }

    public struct LayerMask
    {
        // Fixed layer table: the engine's built-in layers, then the names the game uses from 8 up.
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "Player", 8 }
        };

        public static int NameToLayer(string layerName)
        {
            int layer;
            return layerName != null && layers.TryGetValue(layerName, out layer) ? layer : -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }

    public static class Physics
    {
        // Every layer but "Ignore Raycast", as the engine's default queries.
        private const int DefaultLayers = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float length = direction.magnitude;
            if (length <= 0f)
            {
                return false;
            }
            Vector3 dir = direction / length;
            bool found = false;
            foreach (Collider c in Candidates(layerMask))
            {
                Vector3 center = c.transform.position;
                float r = c.SphereRadius;
                Vector3 oc = origin - center;
                float c2 = Vector3.Dot(oc, oc) - r * r;
                if (c2 <= 0f)
                {
                    continue; // a ray starting inside a collider does not hit it
                }
                float b = Vector3.Dot(oc, dir);
                float disc = b * b - c2;
                if (disc < 0f)
                {
                    continue;
                }
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0f || t > maxDistance || (found && t >= hitInfo.distance))
                {
                    continue;
                }
                Vector3 point = origin + dir * t;
                hitInfo = new RaycastHit { point = point, normal = (point - center).normalized, distance = t, collider = c };
                found = true;
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Unity's OverlapSphere without a mask searches all layers, but this stub passes the
            // raycast default, so colliders on "Ignore Raycast" are left out here.
            return OverlapSphere(position, radius, DefaultLayers);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider c in Candidates(layerMask))
            {
                if (Vector3.Distance(position, c.transform.position) <= radius + c.SphereRadius)
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        private static IEnumerable<Collider> Candidates(int layerMask)
        {
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c != null && c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
                {
                    yield return c;
                }
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // Radius of the sphere this collider is taken as: its own radius times the largest scale.
        internal float SphereRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float scale = Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                return BaseRadius * scale;
            }
        }

        /// <summary>
        /// A collider of a kind without its own radius is taken as a sphere of radius 0.5 before
        /// scaling, unlike Unity, where each collider keeps its real shape.
        /// </summary>
        internal virtual float BaseRadius { get { return 0.5f; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override float BaseRadius { get { return radius; } }
    }

    public class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override float BaseRadius { get { return radius; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
    }
}
