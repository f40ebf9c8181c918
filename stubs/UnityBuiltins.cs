// Small working replacement for UnityScript's built-in functions.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
	}
}
