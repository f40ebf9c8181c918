// Stand-in for Unity: RuntimePlatform, with the platforms the scripts name.
namespace UnityEngine
{
	public enum RuntimePlatform { Android, WindowsEditor, IPhonePlayer }
}
