// Stand-in for Unity: GameObject, a named object of the current scene holding components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		private GameObject() { }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		// Calls the public method of that name on each behaviour that has one.
		public void SendMessage(string methodName, object value = null)
		{
			// Only public methods are reached and a missing receiver is silent; Unity's
			// SendMessage also calls private methods and by default logs an error when no
			// component has one.
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
				Engine.Call(behaviour, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject { name = name, tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			Engine.objects.Add(copy);
			foreach (Component component in components)
				copy.components.Add(component.Clone(copy, map));
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Clone(copy.transform, map);
			return copy;
		}

		internal void Remove()
		{
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Remove();
			Engine.objects.Remove(this);
			destroyed = true;
		}
	}
}
