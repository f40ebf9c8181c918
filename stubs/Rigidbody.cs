// Stand-in for Unity: Rigidbody. Forces change the velocity as Unity's default force mode does, and
// each physics step of Engine moves the body by its velocity; there is no collision detection.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public CollisionDetectionMode collisionDetectionMode;

		public void AddForce(Vector3 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }

		public void WakeUp() { }
	}
}
