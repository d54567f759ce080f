// Stand-in for the Unity engine's physics, not the engine: sphere colliders on their
// transforms, found by ray or by overlap; only what the game's scripts call.
using System.Collections.Generic;
using System.Linq;
using NumericsVector3 = System.Numerics.Vector3;

namespace UnityEngine;

public class Collider : Component
{
}

public class SphereCollider : Collider
{
    public float radius = 0.5f;
}

public struct Ray
{
    public Vector3 origin, direction;

    public Ray(Vector3 origin, Vector3 direction)
    {
        this.origin = origin;
        this.direction = direction.normalized;
    }
}

public struct RaycastHit
{
    public Vector3 point;
    public Collider collider;
}

public static class Physics
{
    static IEnumerable<SphereCollider> Spheres(int layerMask) =>
        Host.objects.Where(o => o.active && (layerMask & 1 << o.layer) != 0).SelectMany(o => o.components).OfType<SphereCollider>();

    // The nearest sphere that the ray enters within maxDistance.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default;
        float nearest = maxDistance;
        foreach (SphereCollider sphere in Spheres(layerMask))
        {
            Vector3 toCentre = sphere.transform.position - ray.origin;
            float along = NumericsVector3.Dot(toCentre, ray.direction);
            // The radius is used as set; Unity scales a sphere collider's radius by its
            // transform's largest scale.
            float inside = sphere.radius * sphere.radius - (toCentre.magnitude * toCentre.magnitude - along * along);
            float distance = along - System.MathF.Sqrt(inside);
            if (inside >= 0 && distance >= 0 && distance <= nearest)
            {
                nearest = distance;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = sphere };
            }
        }
        return hitInfo.collider != null;
    }

    public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
        Spheres(layerMask).Any(s => Vector3.Distance(s.transform.position, position) <= s.radius + radius);
}
