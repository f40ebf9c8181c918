// Stand-in for Unity: Resources.Load reads Resources/<name>.xml beside the running program.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".xml");
			return File.Exists(path) ? new TextAsset { name = name, text = File.ReadAllText(path) } : null;
		}
	}
}
