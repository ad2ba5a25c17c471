// Stand-in for the Unity engine, not Unity itself: bodies and colliders. There is no collision
// detection: the host reports contacts through Engine.Touch and Engine.Untouch.
namespace UnityEngine
{
    /// <summary>Mass 1 and no gravity: forces change velocity, velocity moves a non-kinematic body.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        internal Vector2 force;

        public void AddForce(Vector2 force) => this.force += force;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        /// <summary>The other collider.</summary>
        public Collider2D collider { get; internal set; }
    }
}
