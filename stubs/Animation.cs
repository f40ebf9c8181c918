// Stand-in for Unity: Animation. There are no clips; Play only marks it as playing.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}
}
