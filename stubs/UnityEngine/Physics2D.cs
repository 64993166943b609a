// Stand-in for the Unity engine's 2D physics queries: circle colliders and a segment linecast.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        [field: SerializeField] public float radius { get; set; } = 0.5f;
    }

    public struct RaycastHit2D
    {
        internal RaycastHit2D(Collider2D collider, float distance)
        {
            this.collider = collider;
            this.distance = distance;
        }

        public Collider2D collider { get; }
        public float distance { get; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only CircleCollider2D components are tested here, unlike Unity, which checks every
        /// enabled 2D collider type; each hit carries just collider and distance, while Unity's
        /// also gives point, normal and fraction.
        /// </summary>
        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 d = end - start;
            float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y);
            foreach (GameObject go in GameObject.sLive.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (CircleCollider2D circle in go.GetComponents<CircleCollider2D>())
                {
                    float t = SegmentCircle(start, d, circle.transform.position, circle.radius);
                    if (t >= 0f)
                    {
                        hits.Add(new RaycastHit2D(circle, length * t));
                    }
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        // Returns the fraction along start + d * t of the first contact with the circle, or -1 when there is none.
        private static float SegmentCircle(Vector2 start, Vector2 d, Vector2 centre, float radius)
        {
            Vector2 f = start - centre;
            float c = f.x * f.x + f.y * f.y - radius * radius;
            if (c <= 0f)
            {
                return 0f;
            }
            float a = d.x * d.x + d.y * d.y;
            if (a <= 0f)
            {
                return -1f;
            }
            float b = 2f * (f.x * d.x + f.y * d.y);
            float disc = b * b - 4f * a * c;
            if (disc < 0f)
            {
                return -1f;
            }
            float t = (-b - (float)Math.Sqrt(disc)) / (2f * a);
            return t >= 0f && t <= 1f ? t : -1f;
        }
    }
}
