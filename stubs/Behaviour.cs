// Stand-in for Unity: Behaviour, a component that can be enabled or disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
}
