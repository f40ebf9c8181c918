// Stand-in for Unity: AudioClip, a sound asset; there is no sound here.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
