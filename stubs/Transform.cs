// Stand-in for Unity: Transform, the position and rotation of an object, relative to its parent.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		/// <summary>
		/// These are internal here; in Unity, localPosition and localRotation are public properties
		/// that scripts can read and set.
		/// </summary>
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		// Setting the parent keeps the object's world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Degrees about the object's own axes.
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		internal override Component Clone(GameObject owner, Dictionary<Object, Object> map)
		{
			var copy = (Transform)base.Clone(owner, map);
			copy.children = new List<Transform>();
			copy.parentTransform = null;
			return copy;
		}
	}
}
