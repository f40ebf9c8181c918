// Stand-in for Unity: Collider; its bounds are set by the host. Contacts are delivered by the host.
namespace UnityEngine
{
	public class Collider : Component
	{
		public Bounds bounds;
	}
}
