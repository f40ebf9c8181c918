// Stand-in for Unity: TouchPhase.
namespace UnityEngine
{
	public enum TouchPhase { Moved, Ended, Canceled }
}
