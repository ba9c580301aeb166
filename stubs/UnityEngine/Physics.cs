// Plain stand-in for the Unity engine: 2D physics with axis-aligned boxes only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        FreezePositionY = 2,
        FreezeRotation = 4,
    }

    /// <summary>
    /// Mass 1: a force adds force × fixedDeltaTime to the velocity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public bool isTrigger;

        internal Vector2 center => (Vector2)transform.position + offset;

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (body != null)
                        return body;
                }
                return null;
            }
        }

        internal Vector2 Overlap(Collider2D other)
        {
            Vector2 d = center - other.center;
            return new Vector2((size.x + other.size.x) / 2 - Math.Abs(d.x), (size.y + other.size.y) / 2 - Math.Abs(d.y));
        }
    }

    /// <summary>
    /// Its box is the sprite's, 1×1.
    /// </summary>
    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class LayerMask
    {
        private static List<string> _layers = new List<string> { "Default" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name adds a new layer here; Unity returns -1 for a layer that is not
            // defined.
            if (!_layers.Contains(layerName))
                _layers.Add(layerName);
            return _layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            return layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The nearest box on the mask's layers that the ray meets within the distance.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            direction = direction.normalized;
            var hit = new RaycastHit2D();
            float nearest = distance;
            foreach (var c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                Vector2 min = c.center - c.size * 0.5f, max = c.center + c.size * 0.5f;
                float near = 0, far = nearest;
                Slab(origin.x, direction.x, min.x, max.x, ref near, ref far);
                Slab(origin.y, direction.y, min.y, max.y, ref near, ref far);
                if (near <= far)
                {
                    nearest = near;
                    hit.collider = c;
                }
            }
            return hit;
        }

        private static void Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0)
            {
                if (origin < min || origin > max)
                    far = -1;
                return;
            }
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
        }

        private static List<Collider2D> Colliders()
        {
            return Engine.Active<Collider2D>().Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// Moves the bodies, pushes them out of boxes that have no body, then sends the contact messages.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            var colliders = Colliders();
            var bodies = colliders.ToDictionary(c => c, c => c.attachedRigidbody);
            foreach (var rb in Engine.Active<Rigidbody2D>())
            {
                rb.velocity += gravity * rb.gravityScale * dt;
                if ((rb.constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
                    rb.velocity.y = 0;
                rb.transform.position += (Vector3)(rb.velocity * dt);
                foreach (var box in colliders.Where(c => !c.isTrigger && bodies[c] == rb))
                {
                    // Only boxes without a rigidbody push a body out, so two bodies pass through
                    // each other, unlike in Unity.
                    foreach (var wall in colliders.Where(c => !c.isTrigger && bodies[c] == null))
                    {
                        Vector2 o = box.Overlap(wall);
                        if (o.x <= 0 || o.y <= 0)
                            continue;
                        bool up = box.center.y > wall.center.y, right = box.center.x > wall.center.x;
                        if (o.x < o.y)
                        {
                            rb.transform.position += new Vector3(right ? o.x : -o.x, 0, 0);
                            rb.velocity.x = 0;
                        }
                        else
                        {
                            rb.transform.position += new Vector3(0, up ? o.y : -o.y, 0);
                            rb.velocity.y = 0;
                        }
                    }
                }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Transform rootA = a.transform.root, rootB = b.transform.root;
                    Vector2 o = a.Overlap(b);
                    if (rootA == rootB || o.x < -0.001f || o.y < -0.001f
                        || rootA.gameObject.GetComponent<Rigidbody2D>() == null && rootB.gameObject.GetComponent<Rigidbody2D>() == null)
                        continue;
                    now.Add((a, b));
                    // A pair that stays in contact gets no further message: this stub sends no
                    // Stay messages, which Unity sends each step.
                    if (contacts.Contains((a, b)))
                        continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            // Only trigger pairs get an exit message; Unity also sends OnCollisionExit2D when
            // colliding boxes part.
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
            {
                Engine.Send(a.gameObject, "OnTriggerExit2D", b);
                Engine.Send(b.gameObject, "OnTriggerExit2D", a);
            }
            contacts = now;
        }
    }
}
