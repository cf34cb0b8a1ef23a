// Stand-in for the Unity engine's 2D physics, only what the game's scripts rely on: a body falls
// with gravity and moves by its velocity, a body that overlaps a solid box is set on top of it,
// and trigger and collision messages go to the scripts of both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezeRotation = 4
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// A box on one of the mask's layers that the circle touches, else null.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(b => (layerMask & 1 << b.gameObject.layer) != 0 && Gap(b, point, new Vector2(0, 0)) <= radius);
        }

        /// <summary>
        /// How far the point lies outside the box grown by the given half-size.
        /// </summary>
        private static float Gap(BoxCollider2D box, Vector2 point, Vector2 grow)
        {
            Vector3 centre = box.transform.position;
            float x = Math.Max(Math.Abs(point.x - centre.x) - box.size.x / 2 - grow.x, 0);
            float y = Math.Max(Math.Abs(point.y - centre.y) - box.size.y / 2 - grow.y, 0);
            return (float)Math.Sqrt(x * x + y * y);
        }

        internal static void Step()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                Transform t = body.transform;
                body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                float x = body.constraints.HasFlag(RigidbodyConstraints2D.FreezePositionX) ? 0 : body.velocity.x * Time.deltaTime;
                t.position = t.position + new Vector3(x, body.velocity.y * Time.deltaTime, 0);
                BoxCollider2D own = body.GetComponent<BoxCollider2D>();
                foreach (BoxCollider2D box in Engine.objects.SelectMany(o => o.components).OfType<BoxCollider2D>().Where(b => b != own).ToList())
                {
                    if (!box.gameObject.activeInHierarchy || Gap(box, t.position, new Vector2(own.size.x / 2, own.size.y / 2)) > 0)
                    {
                        touching.Remove((own, box));
                        continue;
                    }
                    bool first = touching.Add((own, box));
                    if (box.isTrigger)
                    {
                        string message = first ? "OnTriggerEnter2D" : "OnTriggerStay2D";
                        Engine.Send(own.gameObject, message, box);
                        Engine.Send(box.gameObject, message, own);
                        continue;
                    }
                    t.position = new Vector3(t.position.x, box.transform.position.y + (box.size.y + own.size.y) / 2, t.position.z);
                    body.velocity.y = Math.Max(body.velocity.y, 0);
                    if (first)
                    {
                        Engine.Send(own.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = box.gameObject });
                        Engine.Send(box.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = own.gameObject });
                    }
                }
            }
        }
    }
}
