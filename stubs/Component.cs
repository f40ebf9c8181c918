// Stand-in for Unity: Component, a part of a GameObject, with Unity 4's shortcut properties.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Clone(GameObject owner, Dictionary<Object, Object> map)
		{
			// MemberwiseClone copies every field, private ones too, whereas Unity's Instantiate
			// copies only serialized fields and leaves the rest at their defaults.
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			map[this] = copy;
			return copy;
		}

		// Points the copied fields that referred into the original object at their copies.
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = field.GetValue(this) as Object;
					if (value != null && map.ContainsKey(value))
						field.SetValue(this, map[value]);
				}
		}
	}
}
