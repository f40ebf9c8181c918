// Stand-in for Unity: UnityEngine.Object, the base of every engine object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// False for null and for a destroyed object, as Unity's checks like if(go) expect.
		public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed && !(obj is Component && ((Component)obj).gameObject.destroyed); }

		// Clones the GameObject with its components and children; references inside the copy point at
		// the copy. Returns the clone's GameObject or Transform, as the original was.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.Clone(null, map);
			foreach (Object clone in map.Values)
				if (clone is Component)
					((Component)clone).Remap(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		// As in Unity, the object goes at the end of the frame.
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject)
				((GameObject)obj).Remove();
			else if (obj is Component)
				((Component)obj).gameObject.components.Remove((Component)obj);
			obj.destroyed = true;
		}
	}
}
