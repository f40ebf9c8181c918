// Stand-in for Unity: KeyCode, with the one key the scripts read.
namespace UnityEngine
{
	public enum KeyCode { Escape }
}
