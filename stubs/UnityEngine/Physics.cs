// Stand-in for the engine: sphere colliders, rigidbodies, ray casts and layers.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A collision sphere around the object's position plus center.
    /// </summary>
    public class Collider : Component
    {
        /// <summary>
        /// Offset of the sphere's centre from the transform's position.
        /// </summary>
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        /// <summary>
        /// A trigger reports OnTriggerEnter and is ignored by ray casts.
        /// </summary>
        public bool isTrigger { get; set; }

        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// How a force is applied; the scripts push ragdolls with an instant impulse.
    /// </summary>
    public enum ForceMode
    {
        Impulse
    }

    /// <summary>
    /// A body moved by forces. The stand-in only adds forces up into its velocity, as for a mass
    /// of 1.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }
    }

    /// <summary>
    /// What a ray cast hit.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider { get; set; }

        public float distance { get; set; }
    }

    /// <summary>
    /// Ray casts against the colliders of active objects.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, Mathf.Infinity);
        }

        /// <summary>
        /// Finds the nearest enabled, non-trigger collider whose sphere the ray enters within
        /// maxDistance. A ray that starts inside a sphere does not hit it.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero)
            {
                return false;
            }
            bool found = false;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (!collider.enabled || collider.isTrigger || !collider.gameObject.activeInHierarchy)
                {
                    continue;
                }
                Vector3 toOrigin = origin - (collider.transform.position + collider.center);
                float radiusSquared = collider.radius * collider.radius;
                float c = toOrigin.sqrMagnitude - radiusSquared;
                if (c < 0f)
                {
                    continue;
                }
                float b = Vector3.Dot(toOrigin, dir);
                float discriminant = b * b - c;
                if (discriminant < 0f)
                {
                    continue;
                }
                float distance = -b - (float)Math.Sqrt(discriminant);
                if (distance < 0f || distance > maxDistance || (found && distance >= hitInfo.distance))
                {
                    continue;
                }
                hitInfo = new RaycastHit { collider = collider, distance = distance };
                found = true;
            }
            return found;
        }
    }

    /// <summary>
    /// Layer names and numbers.
    /// </summary>
    public struct LayerMask
    {
        /// <summary>
        /// The layer number of a name: "Default" 0, "UI" 5, any other -1.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default":
                    return 0;
                case "UI":
                    return 5;
                default:
                    return -1;
            }
        }
    }
}
