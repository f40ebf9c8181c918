// Stand-in for Unity: Debug.Log, printed to standard output.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
