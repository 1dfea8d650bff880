// Stand-in for the Unity engine: rays and the colliders they hit. The stand-in's camera casts its rays
// along +z, so a hit is decided in the xy-plane.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>Every collider of an active object under the ray, in the scene's order.</summary>
        public static RaycastHit[] RaycastAll(Ray ray)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject gameObject in GameObject.All())
            {
                Collider collider = gameObject.GetComponent<Collider>();
                if (gameObject.activeInHierarchy && collider is not null && collider.Hit(ray.origin.x, ray.origin.y))
                {
                    hits.Add(new RaycastHit { collider = collider });
                }
            }
            return hits.ToArray();
        }
    }

    public abstract class Collider : Component
    {
        internal abstract bool Hit(float x, float y);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override bool Hit(float x, float y)
        {
            float dx = transform.position.x - x, dy = transform.position.y - y;
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        internal override bool Hit(float x, float y) => sharedMesh != null && sharedMesh.Covers(x, y);
    }
}
