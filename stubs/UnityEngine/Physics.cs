// Stand-in for the Unity engine's 2D physics, plain: box colliders that the host sizes,
// Physics2D.RaycastAll, and OnTriggerEnter2D / OnCollisionEnter2D when two boxes start to overlap.
// Rigidbody2D takes forces but moves nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;
        public bool isTrigger;

        internal (float minX, float minY, float maxX, float maxY) Box()
        {
            Vector3 p = transform.position, s = transform.lossyScale;
            float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
            return (p.x - hx, p.y - hy, p.x + hx, p.y + hy);
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        /// <summary>
        /// Does nothing in this stub, whereas Unity applies the force to the body's motion.
        /// </summary>
        public void AddForce(Vector2 force) { }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() => touching.Clear();

        static Collider2D[] Active() => Engine.Components<Collider2D>().Where(c => c.enabled).ToArray();

        /// <summary>Every active box along the ray, nearest first; the caster's own box is among them.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Active())
            {
                var b = c.Box();
                // The direction is used as given, not normalised, so distance and the reported hit
                // distance are counted in lengths of that direction; Unity normalises it and
                // measures in world units.
                float tMin = 0, tMax = distance;
                if (!Slab(origin.x, direction.x, b.minX, b.maxX, ref tMin, ref tMax) || !Slab(origin.y, direction.y, b.minY, b.maxY, ref tMin, ref tMax))
                    continue;
                hits.Add(new RaycastHit2D { collider = c, distance = tMin });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static bool Slab(float o, float d, float min, float max, ref float tMin, ref float tMax)
        {
            if (d == 0)
                return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            tMin = Math.Max(tMin, Math.Min(t1, t2));
            tMax = Math.Min(tMax, Math.Max(t1, t2));
            return tMin <= tMax;
        }

        /// <summary>Sends the enter messages for boxes that overlap now and did not last step; one of the two needs a Rigidbody2D.</summary>
        internal static void Step()
        {
            Collider2D[] all = Active();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    // isKinematic is not checked, so two kinematic bodies still report contacts
                    // here, which Unity does not do by default.
                    if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null))
                        continue;
                    var ba = a.Box();
                    var bb = b.Box();
                    if (ba.minX < bb.maxX && bb.minX < ba.maxX && ba.minY < bb.maxY && bb.minY < ba.maxY)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToArray())
            {
                if (a.destroyed || b.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                    continue;
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendToAll(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.SendToAll(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Engine.SendToAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Engine.SendToAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
            touching = now;
        }
    }
}
