// Stand-in for the Unity engine's 2D physics (UnityEngine): Rigidbody2D, Collider2D, CircleCollider2D and
// Collision2D. Bodies fall and move by velocity; circles that begin to overlap send enter messages. There is
// no collision response, no rotation and no mass exchange.
using System;

namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1 }

    public class Rigidbody2D : Component
    {
        internal Vector2 force, impulse, moveTarget;
        internal bool moving;
        private float bodyMass = 1f;

        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public RigidbodyType2D bodyType { get; set; } = RigidbodyType2D.Dynamic;
        public float mass { get => bodyMass; set => bodyMass = Math.Max(value, 0.0001f); }

        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }

        public void AddForce(Vector2 f, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse) impulse += f;
            else force += f;
        }

        // The force is turned by the body's rotation about z.
        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode)
        {
            double a = transform.eulerAngles.z * Math.PI / 180.0;
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            AddForce(new Vector2(relativeForce.x * c - relativeForce.y * s, relativeForce.x * s + relativeForce.y * c), mode);
        }

        public void MovePosition(Vector2 p)
        {
            moveTarget = p;
            moving = true;
        }

        // One fixed step. A MovePosition this step puts the body there instead of moving it by velocity.
        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Dynamic && !moving)
                velocity += (new Vector2(0f, -9.81f) * gravityScale + force / mass) * dt + impulse / mass;
            position = moving ? moveTarget : position + velocity * dt;
            ClearPending();
        }

        internal void ClearPending()
        {
            force = impulse = Vector2.zero;
            moving = false;
        }
    }

    public class Collider2D : Behaviour
    {
        private static int count;
        internal readonly int id = ++count;

        public bool isTrigger { get; set; }
    }

    // The radius grows with the larger of the object's own |localScale.x| and |localScale.y|.
    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal bool Overlaps(CircleCollider2D o)
        {
            Vector2 d = (Vector2)transform.position - (Vector2)o.transform.position;
            float r = Radius + o.Radius;
            return d.sqrMagnitude < r * r;
        }

        private float Radius => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }
}
