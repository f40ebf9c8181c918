// Stand-in for Unity: Renderer; nothing is drawn, only its bounds (set by the host) are kept.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Bounds bounds;
	}
}
