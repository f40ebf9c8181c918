// Stand-in for Unity: WrapMode.
namespace UnityEngine
{
	public enum WrapMode { Default, Once, Loop }
}
