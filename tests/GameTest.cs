using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game and the engine keep their state in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the game's first values, an empty scene and an empty save folder; the scenes
// are the start program's own.
public abstract class GameTest
{
	private static readonly FieldInfo[] globals = typeof(GlobalData).GetFields(BindingFlags.Public | BindingFlags.Static);
	private static readonly object[] firstValues = globals.Select(f => f.GetValue(null)).ToArray();

	protected GameTest()
	{
		for (int i = 0; i < globals.Length; i++)
			globals[i].SetValue(null, firstValues[i]);
		Engine.Reset();
		Program.RegisterScenes();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "maze-ball-tests", Guid.NewGuid().ToString());
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame(0.02f);
	}

	protected static void Run(string commands)
	{
		foreach (string command in commands.Split(';'))
			Program.Command(command);
	}

	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Text(string label) { return Find<UILabel>(label).text; }

	// The positions of the scene's objects of that name.
	protected static string[] Named(string name)
	{
		return Engine.objects.Where(go => go.name == name).Select(go => go.transform.position.ToString()).OrderBy(p => p).ToArray();
	}

	protected static T Make<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	// What the game printed while the commands ran.
	protected static string Log(string commands)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { Run(commands); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
