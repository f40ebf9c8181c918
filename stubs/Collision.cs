// Stand-in for Unity: Collision, the other party of a contact, made by the host.
namespace UnityEngine
{
	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject other) { gameObject = other; }

		public Transform transform { get { return gameObject.transform; } }
	}
}
