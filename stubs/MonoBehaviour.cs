// Stand-in for Unity: MonoBehaviour, the base of the game's scripts; Engine calls their messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		internal override Component Clone(GameObject owner, Dictionary<Object, Object> map)
		{
			var copy = (MonoBehaviour)base.Clone(owner, map);
			copy.awoken = copy.started = false;
			return copy;
		}
	}
}
