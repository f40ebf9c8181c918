// Stand-in for Unity: AudioSource. There is no sound device; Play only marks it as playing.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}
}
