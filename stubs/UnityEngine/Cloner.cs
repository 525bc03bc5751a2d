// Stand-in for the Unity engine: Object.Instantiate (copies a GameObject hierarchy, re-pointing references into it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Instantiate(Object original)
		{
			if (Object.IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Component component)
				return (Object)CloneTree(component.go)[component];
			if (original is GameObject go)
				return (Object)CloneTree(go)[go];
			Object copy = original.ShallowCopy();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static Dictionary<object, object> CloneTree(GameObject root)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			List<GameObject> originals = Engine.Tree(root);
			foreach (GameObject g in originals)
			{
				var c = new GameObject(g == root ? g.name + "(Clone)" : g.name, false) { active = g.active, tag = g.tag };
				// The root clone keeps the original's local position but gets no parent, unlike
				// Unity, which places a parentless clone at the original's world position.
				c.transform.localPosition = g.transform.localPosition;
				c.transform.localScale = g.transform.localScale;
				map[g] = c;
				map[g.transform] = c.transform;
				if (g != root)
				{
					c.transform.parentField = (Transform)map[g.transform.parentField];
					c.transform.parentField.children.Add(c.transform);
				}
				foreach (Component from in g.components)
				{
					if (from is Transform || from.destroyed)
						continue;
					var to = (Component)Activator.CreateInstance(from.GetType(), true);
					to.go = c;
					c.components.Add(to);
					map[from] = to;
					pairs.Add((from, to));
				}
			}
			foreach (var (from, to) in pairs)
				CopyFields(from, to, map);

			List<GameObject> clones = originals.ConvertAll(g => (GameObject)map[g]);
			foreach (GameObject c in clones)
				Engine.objects.Add(c);
			foreach (var (_, to) in pairs)
				if (to is MonoBehaviour b)
					Engine.behaviours.Add(b);
			foreach (var (_, to) in pairs)
				if (to is MonoBehaviour b && to.go.activeInHierarchy)
					Engine.Activate(b);
			return map;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			// Every instance field of the script type and its bases is copied, private or not,
			// unlike Unity, which copies only serialized fields and leaves the rest at their
			// defaults.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(flags))
				{
					object value = f.GetValue(from);
					bool ownMaterial = value is Material && t.Assembly == typeof(Object).Assembly;
					f.SetValue(to, ownMaterial ? new Material((Material)value) : Remap(value, map));
				}
			}
			if (from is Behaviour b)
				((Behaviour)to).isEnabled = b.isEnabled;
		}

		// Arrays and lists are copied (elements kept or re-pointed); other references are shared.
		static object Remap(object value, Dictionary<object, object> map)
		{
			switch (value)
			{
				case Object _:
					return RemapElement(value, map);
				case Array array when array.Rank == 1:
					var copy = (Array)array.Clone();
					if (!array.GetType().GetElementType().IsValueType)
						for (int i = 0; i < copy.Length; i++)
							copy.SetValue(RemapElement(copy.GetValue(i), map), i);
					return copy;
				case IList list when value is ArrayList || (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)):
					var newList = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list)
						newList.Add(RemapElement(item, map));
					return newList;
				default:
					return value;
			}
		}

		static object RemapElement(object item, Dictionary<object, object> map) =>
			item != null && map.TryGetValue(item, out object mapped) ? mapped : item;
	}
}
