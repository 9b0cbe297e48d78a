// Stand-in for the Unity engine (not Unity itself): colliders, rays, camera and touch input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
    }

    /// <summary>
    /// A unit box around the object's world position.
    /// </summary>
    public class BoxCollider : Collider
    {
    }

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
        public float distance;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled box collider the ray enters within maxDistance; a box that holds
        /// the ray's origin is skipped.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject root in Engine.roots)
            {
                foreach (BoxCollider box in root.GetComponentsInChildren<BoxCollider>(false))
                {
                    if (!box.enabled || !box.gameObject.activeInHierarchy)
                    {
                        continue;
                    }
                    // Only the object's world position is used; the collider's size and center and
                    // the object's scale and rotation do not change the box, unlike in Unity.
                    float distance = Enter(ray, box.transform.position);
                    if (distance >= 0 && distance <= maxDistance && distance < nearest)
                    {
                        nearest = distance;
                        hitInfo.collider = box;
                        hitInfo.distance = distance;
                    }
                }
            }
            return hitInfo.collider != null;
        }

        private static float Enter(Ray ray, Vector3 center)
        {
            float[] origin = { ray.origin.x - center.x, ray.origin.y - center.y, ray.origin.z - center.z };
            float[] dir = { ray.direction.x, ray.direction.y, ray.direction.z };
            float near = float.MinValue, far = float.MaxValue;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                inside = inside && Math.Abs(origin[i]) <= 0.5f;
                if (dir[i] == 0)
                {
                    if (Math.Abs(origin[i]) > 0.5f)
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (-0.5f - origin[i]) / dir[i];
                float t2 = (0.5f - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (inside || near > far || near < 0 || near == float.MinValue)
            {
                return -1;
            }
            return near;
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;

        /// <summary>
        /// One screen unit is one world unit.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>
        /// The touches of this frame; the host sets them.
        /// </summary>
        public static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}
