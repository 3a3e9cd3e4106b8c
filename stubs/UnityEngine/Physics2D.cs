// Stand-in for Unity's 2D physics, plainly: bodies move by their velocity, and the box and circle
// colliders of active objects that start to overlap get OnTriggerEnter2D (or OnCollisionEnter2D
// where neither is a trigger) on both sides, once.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f, mass = 1f;
        public bool isKinematic, simulated = true;
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal Vector2 Center => (Vector2)transform.position + Vector2.Scale(offset, transform.lossyScale);
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal Vector2 Half => Vector2.Scale(size, transform.lossyScale) / 2f;
    }
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float Radius => radius * Mathf.Max(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));
    }

    public class Collision2D { }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Simulate(float dt)
        {
            foreach (var go in Engine.objects.ToArray())
                foreach (var rb in go.GetComponents<Rigidbody2D>())
                    if (rb.simulated && go.activeInHierarchy && !rb.isKinematic)
                    {
                        rb.velocity += gravity * rb.gravityScale * dt;
                        rb.transform.position += (Vector3)(rb.velocity * dt);
                    }
                    else if (rb.simulated && go.activeInHierarchy) rb.transform.position += (Vector3)(rb.velocity * dt);

            var colliders = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var a = colliders[i]; var b = colliders[j];
                    // Contacts are reported whether or not either object has a Rigidbody2D, while
                    // in Unity two colliders with no Rigidbody2D on either side send no trigger or
                    // collision messages.
                    if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.Call(a.gameObject, "OnTriggerEnter2D", b);
                        if (b) Engine.Call(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        // Solid colliders only get the message here and keep moving through each
                        // other, while Unity's physics pushes them apart.
                        Engine.Call(a.gameObject, "OnCollisionEnter2D", new Collision2D());
                        if (b) Engine.Call(b.gameObject, "OnCollisionEnter2D", new Collision2D());
                    }
                }
            touching = now;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return (ca.Center - cb.Center).magnitude <= ca.Radius + cb.Radius;
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
            {
                // Boxes are treated as upright and ignore the transform's rotation, whereas
                // Unity's box colliders turn with their object.
                Vector2 d = ba.Center - bb.Center, h = ba.Half + bb.Half;
                return Mathf.Abs(d.x) <= Mathf.Abs(h.x) && Mathf.Abs(d.y) <= Mathf.Abs(h.y);
            }
            var box = (a as BoxCollider2D) ?? (BoxCollider2D)b; var circle = (a as CircleCollider2D) ?? (CircleCollider2D)b;
            if (box == null || circle == null) return false;
            Vector2 half = box.Half, c = circle.Center - box.Center;
            var nearest = new Vector2(Mathf.Clamp(c.x, -Mathf.Abs(half.x), Mathf.Abs(half.x)), Mathf.Clamp(c.y, -Mathf.Abs(half.y), Mathf.Abs(half.y)));
            return (c - nearest).magnitude <= circle.Radius;
        }
    }
}
