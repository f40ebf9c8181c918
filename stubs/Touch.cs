// Stand-in for Unity: Touch, one finger on the screen, made by the host.
namespace UnityEngine
{
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}
}
