// Small working replacement for the ES2 save-file package: values kept as JSON, by tag, in files
// under Application.persistentDataPath. A path is "file?tag=name", or a bare name that is its own file.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES2
{
	public static bool Exists(string path)
	{
		string file, tag;
		return Read(path, out file, out tag).ContainsKey(tag);
	}

	public static void Save<T>(T value, string path)
	{
		string file, tag;
		JsonObject saved = Read(path, out file, out tag);
		saved[tag] = JsonSerializer.SerializeToNode(value);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(file, saved.ToJsonString());
	}

	// Throws when the path was never saved.
	public static T Load<T>(string path)
	{
		string file, tag;
		JsonObject saved = Read(path, out file, out tag);
		if (!saved.ContainsKey(tag))
			throw new IOException("ES2: nothing saved at " + path);
		return saved[tag].Deserialize<T>();
	}

	public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string path)
	{
		return Load<Dictionary<TKey, TValue>>(path);
	}

	// The values saved in the path's file, with the file's full name and the path's tag.
	private static JsonObject Read(string path, out string file, out string tag)
	{
		int at = path.IndexOf("?tag=");
		tag = at < 0 ? "" : path.Substring(at + 5);
		file = Path.Combine(Application.persistentDataPath, at < 0 ? path : path.Substring(0, at));
		return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject();
	}
}
