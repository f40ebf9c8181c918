// Stand-in for Unity: Mathf.
namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = 3.14159274f;
	}
}
