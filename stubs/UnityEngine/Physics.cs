// Stand-in for the Unity engine: ray casts against axis-aligned BoxColliders.
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>
		/// Only BoxColliders are tested, as axis-aligned boxes that ignore rotation, unlike Unity,
		/// which tests every collider shape in its true orientation.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			float length = direction.magnitude;
			if (length < 1e-6f)
				return false;
			Vector3 dir = direction / length;
			bool hit = false;
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					if (!(c is BoxCollider box) || box.destroyed || !box.enabled)
						continue;
					Vector3 scale = go.transform.lossyScale;
					Vector3 centre = go.transform.position + Vector3.Scale(box.center, scale);
					Vector3 extents = Abs(Vector3.Scale(box.size, scale)) * 0.5f;
					if (Enters(origin, dir, centre - extents, centre + extents, out float t) && t <= distance && (!hit || t < hitInfo.distance))
					{
						hitInfo = new RaycastHit { collider = box, distance = t };
						hit = true;
					}
				}
			}
			return hit;
		}

		static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

		// Slab test; true when the ray enters the box at t >= 0 (a ray starting inside does not hit).
		static bool Enters(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < min[i] || o[i] > max[i])
						return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				near = Math.Max(near, t1);
				far = Math.Min(far, t2);
			}
			t = near;
			return near <= far && near >= 0f;
		}
	}
}
