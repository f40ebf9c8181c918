// Stand-in for Unity: Input. The host plays the device: it sets the tilt, the touches and the keys.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 acceleration;
		// Touches and key presses last one frame: Engine.Frame clears them after it.
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static HashSet<string> keysHeld = new HashSet<string>();

		public static bool GetKey(string name) { return keysHeld.Contains(name); }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}
}
