// Stand-in for the Unity engine: bodies, boxes, contacts and raycasts. No gravity and no
// collision response: bodies move by their velocity and overlapping boxes send messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2? target;

        // Degrees about z.
        public float rotation
        {
            // Only a setter here, which turns the transform at once; Unity's Rigidbody2D.rotation
            // can also be read.
            set { transform.rotation = Quaternion.Euler(new Vector3(0, 0, value)); }
        }

        // Carried out in the next physics step.
        public void MovePosition(Vector2 position)
        {
            target = position;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        /// <summary>
        /// Size and offset here ignore the transform's scale, and min and max stay axis-aligned
        /// whatever the rotation, whereas Unity scales and rotates a BoxCollider2D with its
        /// transform.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 min
        {
            get { return center + size * -0.5f; }
        }

        internal Vector2 max
        {
            get { return center + size * 0.5f; }
        }

        Vector2 center
        {
            get { return transform.position + transform.rotation * offset; }
        }

        // The body on this object or on a parent.
        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var found = t.GetComponent<Rigidbody2D>();
                    if (found)
                    {
                        return found;
                    }
                }
                return null;
            }
        }

        internal bool usable
        {
            get { return enabled && gameObject.inScene && gameObject.activeInHierarchy; }
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
        }
    }

    public class Collision2D
    {
        // The other side of the contact.
        public Collider2D collider { get; }

        internal Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        // Contacts of the last step, by the ids of the two boxes.
        static Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> contacts = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();

        // The nearest box along the ray within distance; a ray starting inside a box hits it.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var hit = new RaycastHit2D { distance = distance };
            foreach (BoxCollider2D box in Boxes())
            {
                float near = 0, far = distance;
                if (Slab(origin.x, direction.x, box.min.x, box.max.x, ref near, ref far)
                    && Slab(origin.y, direction.y, box.min.y, box.max.y, ref near, ref far)
                    && (hit.collider == null || near < hit.distance))
                {
                    hit.collider = box;
                    hit.distance = near;
                }
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-6f)
            {
                return origin >= min && origin <= max;
            }
            float a = (min - origin) / direction, b = (max - origin) / direction;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
            return near <= far;
        }

        static List<BoxCollider2D> Boxes()
        {
            var boxes = new List<BoxCollider2D>();
            foreach (GameObject o in GameObject.all)
            {
                foreach (Component c in o.components)
                {
                    if (c is BoxCollider2D box && box.usable)
                    {
                        boxes.Add(box);
                    }
                }
            }
            return boxes;
        }

        // One physics step: bodies move, then new and ended overlaps send their messages.
        internal static void Step()
        {
            foreach (GameObject o in GameObject.all.ToArray())
            {
                var rb = o.GetComponent<Rigidbody2D>();
                if (rb && o.inScene && o.activeInHierarchy)
                {
                    o.transform.position = rb.target ?? (Vector2)o.transform.position + rb.velocity * Time.deltaTime;
                    rb.target = null;
                }
            }
            List<BoxCollider2D> boxes = Boxes();
            List<Rigidbody2D> bodies = boxes.ConvertAll(box => box.body);
            var now = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Rigidbody2D ra = bodies[i], rb = bodies[j];
                    if ((ra || rb) && ra != rb && a.Overlaps(b))
                    {
                        now[(a.id, b.id)] = (a, b);
                    }
                }
            }
            var last = contacts;
            contacts = now;
            foreach (var pair in now)
            {
                if (!last.ContainsKey(pair.Key))
                {
                    Send(pair.Value.Item1, pair.Value.Item2, "Enter2D");
                }
            }
            foreach (var pair in last)
            {
                if (!now.ContainsKey(pair.Key))
                {
                    Send(pair.Value.Item1, pair.Value.Item2, "Exit2D");
                }
            }
        }

        static void Send(BoxCollider2D a, BoxCollider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Host.Send(a.gameObject, "OnTrigger" + phase, b);
                Host.Send(b.gameObject, "OnTrigger" + phase, a);
            }
            else
            {
                Host.Send(a.gameObject, "OnCollision" + phase, new Collision2D(b));
                Host.Send(b.gameObject, "OnCollision" + phase, new Collision2D(a));
            }
        }

        internal static void Reset()
        {
            contacts.Clear();
        }
    }
}
