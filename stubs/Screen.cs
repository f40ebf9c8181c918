// Stand-in for Unity: Screen; there is no screen to keep awake.
namespace UnityEngine
{
	public static class Screen
	{
		public static int sleepTimeout;
	}
}
