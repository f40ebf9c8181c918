// Stand-in for Unity: GUIText, a text on the screen; the host prints it.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
