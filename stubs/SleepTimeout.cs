// Stand-in for Unity: SleepTimeout, the named values of Screen.sleepTimeout.
namespace UnityEngine
{
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
