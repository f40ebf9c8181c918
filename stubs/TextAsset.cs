// Stand-in for Unity: TextAsset, a text resource.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}
}
