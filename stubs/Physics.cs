// Stand-in for Unity's 2D physics: not Unity. Axis-aligned boxes, gravity, landing on solid boxes,
// trigger enter messages and a box cast; only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal Vector2 Min => Center - Half;
        internal Vector2 Max => Center + Half;
        Vector3 Scale => transform.localScale;
        Vector2 Center => (Vector2)transform.position + new Vector2(offset.x * Scale.x, offset.y * Scale.y);
        Vector2 Half => new Vector2(size.x * Math.Abs(Scale.x), size.y * Math.Abs(Scale.y)) / 2;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public class Collision { }

    public static class Physics2D
    {
        const float Gravity = -9.81f;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static IEnumerable<BoxCollider2D> Boxes() =>
            StandIn.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled);

        static bool Overlaps(Vector2 minA, Vector2 maxA, Vector2 minB, Vector2 maxB) =>
            minA.x < maxB.x && minB.x < maxA.x && minA.y < maxB.y && minB.y < maxA.y;

        /// <summary>The first box of a layer in the mask that the box, swept along direction, touches.</summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            Vector2 end = origin + direction.normalized * distance;
            var min = new Vector2(Math.Min(origin.x, end.x), Math.Min(origin.y, end.y)) - size / 2;
            var max = new Vector2(Math.Max(origin.x, end.x), Math.Max(origin.y, end.y)) + size / 2;
            return new RaycastHit2D
            {
                collider = Boxes().FirstOrDefault(b => (layerMask & 1 << b.gameObject.layer) != 0 && Overlaps(min, max, b.Min, b.Max))
            };
        }

        internal static void Step(float deltaTime)
        {
            List<BoxCollider2D> boxes = Boxes().ToList();
            List<BoxCollider2D> ground = boxes.Where(b => !b.isTrigger && b.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (Rigidbody2D body in StandIn.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
                Move(body, ground, deltaTime);

            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if ((a.isTrigger || b.isTrigger) && Overlaps(a.Min, a.Max, b.Min, b.Max)) now.Add((a, b));
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                Enter(a, b);
                Enter(b, a);
            }
            touching = now;
        }

        /// <summary>Gravity and velocity move the body; a solid box that falls onto a static solid box stops on top of it.</summary>
        static void Move(Rigidbody2D body, List<BoxCollider2D> ground, float deltaTime)
        {
            body.velocity.y += Gravity * body.gravityScale * deltaTime;
            BoxCollider2D box = body.GetComponent<BoxCollider2D>();
            float bottom = box == null ? 0 : box.Min.y;
            body.transform.position += (Vector3)(body.velocity * deltaTime);
            if (box == null || !box.enabled || box.isTrigger || body.velocity.y > 0) return;
            foreach (BoxCollider2D floor in ground.Where(g => g != box && bottom >= g.Max.y - 0.01f && Overlaps(box.Min, box.Max, g.Min, g.Max)))
            {
                body.transform.position += new Vector3(0, floor.Max.y - box.Min.y, 0);
                body.velocity.y = 0;
            }
        }

        static void Enter(BoxCollider2D self, BoxCollider2D other)
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                behaviour.Send("OnTriggerEnter2D", other);
        }
    }
}
