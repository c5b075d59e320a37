// Stand-in for Unity (UnityEngine): physics — BoxCollider, Raycast and trigger messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;
        public bool isTrigger;

        /// <summary>Disabling forgets the collider's trigger pairs, with no exit.</summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; if (!value) Physics.Forget(this); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The trigger pairs that overlapped last frame.</summary>
        static HashSet<(Collider, Collider)> s_Pairs = new HashSet<(Collider, Collider)>();

        /// <summary>The nearest box that the ray enters (not one it starts inside), triggers included.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = ray.direction.normalized;
            foreach (BoxCollider c in Live(layerMask))
            {
                Vector3[] b = Box(c);
                Vector3 p = ray.origin - b[0];
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                if (Slab(Vector3.Dot(p, b[1]), Vector3.Dot(dir, b[1]), b[4].x, ref near, ref far)
                    && Slab(Vector3.Dot(p, b[2]), Vector3.Dot(dir, b[2]), b[4].y, ref near, ref far)
                    && Slab(Vector3.Dot(p, b[3]), Vector3.Dot(dir, b[3]), b[4].z, ref near, ref far)
                    && near >= 0f && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + dir * near, distance = near };
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>OnTriggerEnter/OnTriggerExit for pairs (one a trigger) that begin/stop overlapping.
        /// A pair whose collider was disabled, hidden or destroyed is forgotten without an exit.</summary>
        internal static void Simulate()
        {
            // No Rigidbody is needed here. Any two enabled overlapping boxes on different objects,
            // one of them a trigger, get messages, while Unity needs a Rigidbody on at least one
            // side. No OnTriggerStay is sent while they keep overlapping.
            List<BoxCollider> live = Live(-1);
            List<Vector3[]> boxes = live.ConvertAll(Box);
            HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    if ((live[i].isTrigger || live[j].isTrigger) && live[i].gameObject != live[j].gameObject && Overlap(boxes[i], boxes[j]))
                    {
                        pairs.Add((live[i], live[j]));
                    }
                }
            }
            HashSet<Collider> alive = new HashSet<Collider>(live);
            foreach ((Collider a, Collider b) in s_Pairs)
            {
                if (!pairs.Contains((a, b)) && alive.Contains(a) && alive.Contains(b)) Message(a, b, "OnTriggerExit");
            }
            foreach ((Collider a, Collider b) in pairs)
            {
                if (!s_Pairs.Contains((a, b))) Message(a, b, "OnTriggerEnter");
            }
            s_Pairs = pairs;
        }

        internal static void Forget(Collider c)
        {
            s_Pairs.RemoveWhere(p => p.Item1 == c || p.Item2 == c);
        }

        static void Message(Collider a, Collider b, string message)
        {
            foreach (Component c in a.gameObject.m_Components.ToArray()) if (c is Behaviour x) EngineHost.Send(x, message, b);
            foreach (Component c in b.gameObject.m_Components.ToArray()) if (c is Behaviour x) EngineHost.Send(x, message, a);
        }

        static List<BoxCollider> Live(int layerMask)
        {
            List<BoxCollider> live = new List<BoxCollider>();
            foreach (GameObject go in EngineHost.s_Objects)
            {
                if (!go.m_InScene || go.m_Destroyed || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.m_Components) if (c is BoxCollider b && b.enabled) live.Add(b);
            }
            return live;
        }

        /// <summary>World centre, the three unit axes, and the half-extents along them.</summary>
        static Vector3[] Box(BoxCollider b)
        {
            Transform t = b.transform;
            Quaternion q = t.rotation;
            Vector3 e = Vector3.Scale(b.size / 2f, t.lossyScale);
            return new Vector3[] { t.TransformPoint(b.center), q * Vector3.right, q * new Vector3(0, 1, 0), q * new Vector3(0, 0, 1),
                new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z)) };
        }

        static bool Slab(float o, float d, float e, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-8f) return Math.Abs(o) <= e;
            float t1 = (-e - o) / d, t2 = (e - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        static float Radius(Vector3[] b, Vector3 axis)
        {
            return b[4].x * Math.Abs(Vector3.Dot(b[1], axis)) + b[4].y * Math.Abs(Vector3.Dot(b[2], axis)) + b[4].z * Math.Abs(Vector3.Dot(b[3], axis));
        }

        /// <summary>Separating axis test: 3 + 3 face axes and 9 edge cross products.</summary>
        static bool Overlap(Vector3[] a, Vector3[] b)
        {
            List<Vector3> axes = new List<Vector3> { a[1], a[2], a[3], b[1], b[2], b[3] };
            for (int i = 1; i < 4; i++) for (int j = 1; j < 4; j++) axes.Add(Vector3.Cross(a[i], b[j]));
            foreach (Vector3 l in axes)
            {
                if (Vector3.Dot(l, l) > 1e-6f && Math.Abs(Vector3.Dot(b[0] - a[0], l)) > Radius(a, l) + Radius(b, l)) return false;
            }
            return true;
        }
    }
}
