// Stand-in for the Unity engine: box-shaped colliders, enter events, ray casts, the character
// controller on the ground plane y = 0, and cameras. No physics is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112 }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool freezeRotation { get; set; }
        public RigidbodyConstraints constraints { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // Axis-aligned box through the object's world position and scale: centre and half size.
        internal virtual void Box(out Vector3 centre, out Vector3 half)
        {
            centre = transform.position;
            half = new Vector3(0.5f, 0.5f, 0.5f);
        }

        internal void WorldBox(Vector3 localCentre, Vector3 size, out Vector3 centre, out Vector3 half)
        {
            Vector3 s = transform.lossyScale;
            centre = transform.position + Vector3.Scale(s, localCentre);
            half = Vector3.Scale(s, size) / 2;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override void Box(out Vector3 centre, out Vector3 half) { WorldBox(center, size, out centre, out half); }
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public bool isGrounded { get; private set; }

        internal override void Box(out Vector3 centre, out Vector3 half)
        {
            // The controller is a box 2 × radius wide here rather than Unity's capsule, so
            // overlaps and ray casts reach its corners.
            WorldBox(center, new Vector3(radius * 2, height, radius * 2), out centre, out half);
        }

        // Moves the transform; the ground plane y = 0 stops it.
        public void Move(Vector3 motion)
        {
            // Unlike Unity's CharacterController, the motion passes through every collider; only
            // the clamp at y = 0 stops it, and isGrounded comes from that clamp alone.
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        static List<Collider> Colliders()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject o in Engine.objects)
                if (o.activeInHierarchy)
                    foreach (Component c in o.components)
                        if (c is Collider && ((Collider)c).enabled) all.Add((Collider)c);
            return all;
        }

        // The nearest enabled collider along the ray that does not hold its origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                Vector3 centre, half;
                c.Box(out centre, out half);
                float[] o = { ray.origin.x - centre.x, ray.origin.y - centre.y, ray.origin.z - centre.z };
                float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] h = { half.x, half.y, half.z };
                float tNear = float.MinValue, tFar = float.MaxValue;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f) { miss = Math.Abs(o[i]) > h[i]; continue; }
                    float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                    if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                    if (t1 > tNear) { tNear = t1; axis = i; }
                    tFar = Math.Min(tFar, t2);
                    miss = tNear > tFar;
                }
                if (miss || axis < 0 || tNear < 0 || tNear >= best) continue;
                best = tNear;
                float[] n = new float[3];
                n[axis] = -Math.Sign(d[axis]);
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * tNear, normal = new Vector3(n[0], n[1], n[2]), collider = c };
            }
            return best < float.MaxValue;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 ca, ha, cb, hb;
            a.Box(out ca, out ha);
            b.Box(out cb, out hb);
            return Math.Abs(ca.x - cb.x) <= ha.x + hb.x && Math.Abs(ca.y - cb.y) <= ha.y + hb.y && Math.Abs(ca.z - cb.z) <= ha.z + hb.z;
        }

        // Sends the enter events of the pairs that newly overlap this frame.
        internal static void SendEnterEvents(ref HashSet<Tuple<Collider, Collider>> touching)
        {
            List<Collider> all = Colliders();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            List<Tuple<Collider, Collider>> entered = new List<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    // Unlike Unity, neither object needs a Rigidbody here; any overlapping boxes
                    // on two different objects count as a pair.
                    if (all[i].gameObject == all[j].gameObject || !Overlap(all[i], all[j])) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(all[i], all[j]);
                    now.Add(pair);
                    if (!touching.Contains(pair)) entered.Add(pair);
                }
            touching = now;
            foreach (Tuple<Collider, Collider> p in entered)
            {
                Send(p.Item1, p.Item2);
                Send(p.Item2, p.Item1);
            }
        }

        static void Send(Collider to, Collider other)
        {
            if (to.destroyed || other.destroyed) return;
            if (to.isTrigger || other.isTrigger) to.gameObject.SendMessage("OnTriggerEnter", other);
            else to.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = other.gameObject });
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject o in Engine.objects)
                {
                    Camera c = o.GetComponent<Camera>();
                    if (c != null && c.enabled && o.tag == "MainCamera" && o.activeInHierarchy) return c;
                }
                return null;
            }
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float aspect = (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((position.x - 0.5f) * 2 * tan * aspect, (position.y - 0.5f) * 2 * tan, 1);
            return new Ray(transform.position, transform.TransformDirection(local));
        }
    }
}
