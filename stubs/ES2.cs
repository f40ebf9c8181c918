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
		string tag;
		JsonObject file = Read(path, out tag);
		return file.ContainsKey(tag);
	}

	public static void Save<T>(T value, string path)
	{
		string tag;
		JsonObject file = Read(path, out tag);
		file[tag] = JsonSerializer.SerializeToNode(value);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FileOf(path), file.ToJsonString());
	}

	// Throws when the path was never saved.
	public static T Load<T>(string path)
	{
		string tag;
		JsonObject file = Read(path, out tag);
		if (!file.ContainsKey(tag))
			throw new IOException("ES2: nothing saved at " + path);
		return file[tag].Deserialize<T>();
	}

	public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string path)
	{
		return Load<Dictionary<TKey, TValue>>(path);
	}

	private static string FileOf(string path)
	{
		int at = path.IndexOf("?tag=");
		return Path.Combine(Application.persistentDataPath, at < 0 ? path : path.Substring(0, at));
	}

	private static JsonObject Read(string path, out string tag)
	{
		int at = path.IndexOf("?tag=");
		tag = at < 0 ? "" : path.Substring(at + 5);
		string file = FileOf(path);
		return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject();
	}
}
