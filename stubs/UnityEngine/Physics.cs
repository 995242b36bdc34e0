// Stand-in for the Unity engine's physics and camera (namespace UnityEngine). There is no
// simulation: colliders are axis-aligned boxes that rays can hit, rigidbodies and wheel colliders
// keep what the scripts set (the runner sets the wheels' rpm), and contacts come from the runner.
// The camera maps the screen orthographically along its forward axis.
using System;
using System.Linq;

namespace UnityEngine
{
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
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    // A box of the given size, centred on its object's position.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;

        // The distance along the ray to where it enters the box, or null; a ray that starts inside
        // does not hit.
        internal float? Enter(Vector3 origin, Vector3 direction)
        {
            Vector3 c = transform.position;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] min = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 };
            float[] max = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return null;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter >= 0 && enter <= exit ? enter : null;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        // Hits the nearest box on the ray within the distance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            direction = direction.normalized;
            hitInfo = default;
            float best = maxDistance;
            foreach (var c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()))
            {
                if (c.Enter(origin, direction) is float t && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { point = origin + direction * t, distance = t, collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public Vector3 velocity;

        // No simulation: the force moves nothing.
        public void AddForce(Vector3 force)
        {
        }
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public class WheelCollider : Component
    {
        public float motorTorque;
        public float steerAngle;
        public float rpm;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public Vector3 center;
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
    }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Camera : Component
    {
        // World units per screen pixel.
        const float scale = 0.01f;

        public float fieldOfView = 60;

        public static Camera main =>
            Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 position)
        {
            var r = transform.rotation;
            var origin = transform.position + r * Vector3.right * ((position.x - Screen.width / 2f) * scale)
                + r * Vector3.up * ((position.y - Screen.height / 2f) * scale);
            return new Ray(origin, r * Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Screen.width / 2f + local.x / scale, Screen.height / 2f + local.y / scale, local.z);
        }
    }
}
