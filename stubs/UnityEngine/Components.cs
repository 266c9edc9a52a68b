// Stand-in for the Unity engine (UnityEngine), not the engine: the built-in components the scripts
// use. There is no physics simulation and nothing is drawn: the host moves objects and reads what the
// scripts set.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.localScale;
                return new Bounds(transform.position + Vector3.Scale(center, scale), Vector3.Scale(size, scale));
            }
        }
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public struct WheelHit { }

    /// <summary>rpm is set by the host, as there is no physics.</summary>
    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.1f;
        public float motorTorque, brakeTorque, steerAngle, rpm;
        public WheelFrictionCurve forwardFriction, sidewaysFriction;

        public override Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(center), new Vector3(2, 2, 2) * radius); }
        }

        /// <summary>True when a ray down from the wheel's centre meets a box within suspensionDistance + radius.</summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = default(WheelHit);
            RaycastHit ground;
            return Physics.Raycast(transform.TransformPoint(center), -transform.up, out ground, suspensionDistance + radius);
        }
    }

    /// <summary>AddTorque adds into torque, which the host can read.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public Vector3 torque;

        public Quaternion rotation { get { return transform.rotation; } }

        public void AddTorque(float x, float y, float z) { torque += new Vector3(x, y, z); }
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Clear() { }
        public void Play() { isPlaying = true; }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        /// <summary>A clone gets its own material, as Unity's renderer.material does.</summary>
        internal override Component Duplicate()
        {
            Renderer clone = (Renderer)base.Duplicate();
            clone.material = (Material)material.Copy();
            return clone;
        }
    }

    /// <summary>pixelInset is the button's rectangle in screen pixels.</summary>
    public class GUITexture : Component
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }

    /// <summary>vertices and normals hand out and take copies.</summary>
    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0];
        Vector3[] normalArray = new Vector3[0];

        public Vector3[] vertices { get { return (Vector3[])vertexArray.Clone(); } set { vertexArray = (Vector3[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])normalArray.Clone(); } set { normalArray = (Vector3[])value.Clone(); } }
        public int vertexCount { get { return vertexArray.Length; } }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    /// <summary>A screen point is a point of the world plane in front of the camera; rays look along +z.</summary>
    public class Camera : Component
    {
        public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
        }
    }

    /// <summary>Rays hit the nearest BoxCollider of an active object, as an axis-aligned box; a box that holds the ray's origin is not hit.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, Mathf.Infinity);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, distance);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in Engine.Active<BoxCollider>())
            {
                Bounds b = box.bounds;
                if (b.Contains(origin)) continue;
                float near = 0, far = distance;
                Vector3 normal = Vector3.zero;
                bool missed = false;
                for (int axis = 0; axis < 3 && !missed; axis++)
                {
                    if (Math.Abs(d[axis]) < 1e-9f)
                    {
                        missed = origin[axis] < b.Min(axis) || origin[axis] > b.Max(axis);
                        continue;
                    }
                    float t1 = (b.Min(axis) - origin[axis]) / d[axis], t2 = (b.Max(axis) - origin[axis]) / d[axis];
                    if (Math.Min(t1, t2) > near)
                    {
                        near = Math.Min(t1, t2);
                        normal = axis == 0 ? new Vector3(-Math.Sign(d.x), 0, 0) : axis == 1 ? new Vector3(0, -Math.Sign(d.y), 0) : new Vector3(0, 0, -Math.Sign(d.z));
                    }
                    far = Math.Min(far, Math.Max(t1, t2));
                    missed = near > far;
                }
                if (missed || (found && near >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { point = origin + d * near, normal = normal, distance = near, collider = box };
                found = true;
            }
            return found;
        }
    }
}
