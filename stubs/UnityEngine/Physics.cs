// Stand-in for the game engine (not the engine itself): box colliders, bodies that move by their
// velocity, and the point query the scripts use to find what was clicked.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box of the given size centred on its object.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Contains(Vector2 point) =>
            System.Math.Abs(point.x - transform.position.x) <= size.x / 2 &&
            System.Math.Abs(point.y - transform.position.y) <= size.y / 2;

        internal bool Overlaps(Collider2D other) =>
            System.Math.Abs(other.transform.position.x - transform.position.x) <= (size.x + other.size.x) / 2 &&
            System.Math.Abs(other.transform.position.y - transform.position.y) <= (size.y + other.size.y) / 2;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>The collider of an active object under the origin point, or none.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) =>
            new RaycastHit2D { collider = Engine.Active<Collider2D>().FirstOrDefault(c => c.Contains(origin)) };

        /// <summary>Moves each body one step and tells it of the trigger zones it enters.</summary>
        internal static void Step(float time)
        {
            var triggers = Engine.Active<Collider2D>().Where(c => c.isTrigger).ToList();
            foreach (var body in Engine.Active<Rigidbody2D>().ToList())
            {
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * time, p.y + body.velocity.y * time, p.z);
                var own = body.GetComponent<Collider2D>();
                if (own == null) continue;
                foreach (var zone in triggers)
                {
                    if (!own.Overlaps(zone)) body.touching.Remove(zone);
                    else if (body.touching.Add(zone)) Engine.Send(body.gameObject, "OnTriggerEnter2D", zone);
                }
            }
        }
    }
}
