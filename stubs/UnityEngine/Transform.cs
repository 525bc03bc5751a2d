// Stand-in for the Unity engine: position/scale and hierarchy (no rotation).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parentField == null ? localPosition : parentField.position + Vector3.Scale(parentField.lossyScale, localPosition); }
			set
			{
				if (parentField == null) { localPosition = value; return; }
				Vector3 s = parentField.lossyScale, d = value - parentField.position;
				localPosition = new Vector3(s.x != 0f ? d.x / s.x : 0f, s.y != 0f ? d.y / s.y : 0f, s.z != 0f ? d.z / s.z : 0f);
			}
		}

		public Vector3 lossyScale => parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale);

		public Transform parent
		{
			get { return parentField; }
			set
			{
				if (ReferenceEquals(value, parentField))
					return;
				for (Transform t = value; t != null; t = t.parentField)
					if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make a transform a child of itself"); return; }
				// This keeps localPosition, so the world position moves with the new parent, where
				// Unity keeps the world position.
				Engine.ChangeHierarchy(go, () =>
				{
					parentField?.children.Remove(this);
					parentField = value;
					value?.children.Add(this);
				});
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Transform FindChild(string name) => children.Find(child => child.go.name == name);

		/// <summary>
		/// This returns the direction unrotated, while Unity applies the transform's rotation.
		/// </summary>
		public Vector3 TransformDirection(Vector3 direction) => direction;
	}
}
