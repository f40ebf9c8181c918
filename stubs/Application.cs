// Stand-in for Unity: Application. Scene loads go through Engine; Quit and OpenURL tell the host.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = "";
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".maze-ball");
		// Set by Quit: the host stops after the frame.
		public static bool isQuitting;

		// The scene is built before the next frame, with its Awake and Start (Engine.SwitchScene).
		public static void LoadLevel(string name) { Engine.pendingScene = name; }

		public static void Quit() { isQuitting = true; }

		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
	}
}
