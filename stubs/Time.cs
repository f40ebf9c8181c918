// Stand-in for Unity: Time, advanced by Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}
}
