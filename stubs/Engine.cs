// Stand-in for Unity: the engine's own frame loop, for a host. It keeps the current scene's objects,
// builds a scene by name when Application.LoadLevel asks for it, and runs the scripts' messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The host's scene builders by name; a name with none loads an empty scene.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static string pendingScene;

		// Keeps the object (and its children) out of the scene, for Instantiate only.
		public static void Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				Prefab(child.gameObject);
		}

		// One frame of the given step: the messages, the physics and the clock.
		public static void Frame(float step)
		{
			SwitchScene();
			Time.deltaTime = step * Time.timeScale;
			List<MonoBehaviour> behaviours = Begin();
			// As in Unity, no physics step runs while the time scale is 0.
			string[] messages = Time.timeScale > 0 ? new[] { "FixedUpdate", "Update", "LateUpdate" } : new[] { "Update", "LateUpdate" };
			foreach (string message in messages)
				foreach (MonoBehaviour b in behaviours)
					if (b.started && Runs(b, true))
						Call(b, message);
			foreach (Rigidbody body in objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Rigidbody>()).Where(body => body != null))
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			foreach (Object obj in doomed.ToList())
				Object.DestroyNow(obj);
			doomed.Clear();
			Time.time += Time.deltaTime;
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			SwitchScene();
		}

		// Awake, then Start, of the active behaviours that have not had them; returns the scene's behaviours.
		private static List<MonoBehaviour> Begin()
		{
			List<MonoBehaviour> behaviours = objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours)
				if (!b.awoken && Runs(b, false))
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Runs(b, true))
				{
					b.started = true;
					Call(b, "Start");
				}
			return behaviours;
		}

		// A scene asked for is built before the next frame, and runs Awake and Start before the host's next command, as in Unity.
		private static void SwitchScene()
		{
			if (pendingScene == null)
				return;
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			doomed.Clear();
			Application.loadedLevelName = name;
			if (scenes.ContainsKey(name))
				scenes[name]();
			Begin();
		}

		// An empty scene and a fresh clock and device.
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			pendingScene = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.acceleration = Vector3.zero;
			Input.keysHeld.Clear();
			Application.platform = RuntimePlatform.Android;
			Application.isQuitting = false;
		}

		private static bool Runs(MonoBehaviour b, bool needsEnabled)
		{
			return b && b.gameObject.activeInHierarchy && (b.enabled || !needsEnabled);
		}

		internal static void Call(Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message);
			if (method != null)
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
