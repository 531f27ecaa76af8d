// Stand-in for the game engine's physics (UnityEngine). Nothing is simulated: a body's speed and a
// wheel's rpm and slip are knobs the host sets. A collider is a box, axis-aligned about its object.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size;
    }

    public class WheelCollider : Collider
    {
        public float radius;
        public float suspensionDistance;
        public float steerAngle;
        public float rpm;
        public float brakeTorque;
        public float motorTorque;
        public float sidewaysSlip;

        /// <summary>The ground point one radius below the wheel's centre, with the host's slip.</summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { point = transform.TransformPoint(center) - transform.up * radius, sidewaysSlip = sidewaysSlip };
            return true;
        }
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public Vector3 centerOfMass;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) =>
            Raycast(origin, direction, out _, distance);

        /// <summary>The nearest box along the ray within the distance, skipping wheels and boxes the ray starts in.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            Vector3 d = direction * (1 / direction.magnitude);
            float nearest = float.PositiveInfinity;
            foreach (var box in Host.Live<Collider>().Where(c => !(c is WheelCollider)))
            {
                Vector3 low = box.transform.position + box.center - box.size * 0.5f, high = low + box.size;
                float enter = 0, exit = distance;
                bool inside = origin.x >= low.x && origin.x <= high.x && origin.y >= low.y && origin.y <= high.y
                    && origin.z >= low.z && origin.z <= high.z;
                if (!inside && Slab(origin.x, d.x, low.x, high.x, ref enter, ref exit)
                    && Slab(origin.y, d.y, low.y, high.y, ref enter, ref exit)
                    && Slab(origin.z, d.z, low.z, high.z, ref enter, ref exit))
                    nearest = Math.Min(nearest, enter);
            }
            hit = new RaycastHit { point = origin + d * nearest };
            return nearest <= distance;
        }

        /// <summary>Narrows the ray's span [enter, exit] to one axis of the box; false when nothing is left.</summary>
        static bool Slab(float origin, float direction, float low, float high, ref float enter, ref float exit)
        {
            if (direction == 0)
                return origin >= low && origin <= high;
            float a = (low - origin) / direction, b = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }
    }
}
