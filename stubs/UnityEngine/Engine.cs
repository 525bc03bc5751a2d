// Stand-in for the Unity engine: the player loop that the host drives (lifecycle, coroutines, destroys, input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<string> Errors { get; } = new List<string>();
		public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<GameObject> taps = new List<GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static bool begun, held, wasHeld;
		internal static Vector3 pointer;
		static bool nextHeld, endOfFrameReached = true;
		static Vector3 nextPointer;
		static int frame;

		public static void Reset(string persistentDataPath)
		{
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			pendingDestroy.Clear();
			taps.Clear();
			Errors.Clear();
			begun = held = wasHeld = nextHeld = false;
			pointer = nextPointer = Vector3.zero;
			frame = 0;
			endOfFrameReached = true;
			Time.time = 0f;
			Random.seed = Environment.TickCount;
			Resources.ClearCache();
			Application.persistentDataPath = Path.GetFullPath(persistentDataPath);
			Directory.CreateDirectory(Application.persistentDataPath);
			PlayerPrefs.Reload();
		}

		public static void Begin()
		{
			begun = true;
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list)
				if (!b.destroyed && b.go.activeInHierarchy)
					Wake(b);
			foreach (MonoBehaviour b in list)
				Activate(b);
		}

		public static void Frame()
		{
			if (!begun)
				Begin();
			frame++;
			// Time advances exactly 1/60 s per frame whatever the wall-clock time, unlike Unity,
			// where Time.time follows the real frame durations.
			Time.time = (float)(frame / 60.0);
			held = nextHeld;
			pointer = nextPointer;
			endOfFrameReached = false;
			GameObject[] tapped = taps.ToArray();
			taps.Clear();
			foreach (GameObject go in tapped)
				DeliverTap(go);
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.started || !Runnable(b))
					continue;
				b.started = true;
				Call(b, "Start");
			}
			CallStarted("Update");
			ResumeRoutines(false);
			CallStarted("LateUpdate");
			endOfFrameReached = true;
			ResumeRoutines(true);
			ProcessDestroys();
			wasHeld = held;
		}

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds * 60.0 - 1e-4));
			for (int i = 0; i < frames; i++)
				Frame();
		}

		public static void SetPointer(Vector3 screenPos, bool held)
		{
			nextPointer = screenPos;
			nextHeld = held;
		}

		public static void Tap(GameObject go) => taps.Add(go);

		public static void MakePrefab(GameObject go)
		{
			Detach(go);
			var tree = Tree(go);
			foreach (GameObject g in tree)
			{
				g.isPrefab = true;
				objects.Remove(g);
				foreach (MonoBehaviour b in BehavioursOf(g))
				{
					behaviours.Remove(b);
					StopCoroutines(b);
				}
			}
		}

		// ---- lifecycle ----

		static bool Runnable(MonoBehaviour b) => !b.destroyed && b.isEnabled && b.go.activeInHierarchy;

		static void CallStarted(string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Runnable(b))
					Call(b, method);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.awoken)
				return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void Activate(MonoBehaviour b)
		{
			if (!begun || b.destroyed || b.go.isPrefab || !b.go.activeInHierarchy)
				return;
			Wake(b);
			if (!b.isEnabled || b.onEnabled || b.destroyed || !b.go.activeInHierarchy)
				return;
			b.onEnabled = true;
			Call(b, "OnEnable");
		}

		internal static void Disable(MonoBehaviour b)
		{
			if (!b.onEnabled)
				return;
			b.onEnabled = false;
			Call(b, "OnDisable");
		}

		// Applies a change that may alter activeInHierarchy below root, then sends the callbacks.
		internal static void ChangeHierarchy(GameObject root, Action change)
		{
			List<GameObject> tree = Tree(root);
			bool[] before = tree.ConvertAll(g => g.activeInHierarchy).ToArray();
			change();
			if (!begun || root.isPrefab)
				return;
			for (int i = 0; i < tree.Count; i++)
			{
				if (!before[i] || tree[i].activeInHierarchy || tree[i].destroyed)
					continue;
				foreach (MonoBehaviour b in BehavioursOf(tree[i]))
				{
					Disable(b);
					StopCoroutines(b);
				}
			}
			for (int i = 0; i < tree.Count; i++)
				if (!before[i] && tree[i].activeInHierarchy)
					foreach (MonoBehaviour b in BehavioursOf(tree[i]))
						Activate(b);
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			var list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children)
					list.Add(child.go);
			return list;
		}

		static List<MonoBehaviour> BehavioursOf(GameObject go)
		{
			var list = new List<MonoBehaviour>();
			foreach (Component c in go.components)
				if (c is MonoBehaviour b)
					list.Add(b);
			return list;
		}

		static void Detach(GameObject go)
		{
			go.transform.parentField?.children.Remove(go.transform);
			go.transform.parentField = null;
		}

		/// <summary>
		/// A tap sends OnMouseDown and then OnMouseUpAsButton in the same frame, with no collider
		/// or pointer test, unlike Unity, which sends them on the press and release frames to
		/// objects hit through a Collider.
		/// </summary>
		static void DeliverTap(GameObject go)
		{
			if (Object.IsNull(go) || go.isPrefab)
				return;
			List<MonoBehaviour> list = BehavioursOf(go);
			foreach (string method in new[] { "OnMouseDown", "OnMouseUpAsButton" })
				foreach (MonoBehaviour b in list)
					if (!b.destroyed && go.activeInHierarchy)
						Call(b, method);
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj)
		{
			if (!Object.IsNull(obj))
				pendingDestroy.Add(obj);
		}

		static void ProcessDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch)
					DestroyNow(o);
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			routines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		/// <summary>
		/// Destroyed scripts get OnDisable but never OnDestroy, unlike Unity, which calls OnDestroy
		/// on scripts of objects that had been active.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (Object.IsNull(o))
				return;
			if (o is GameObject go)
			{
				List<GameObject> tree = Tree(go);
				foreach (GameObject g in tree)
					foreach (MonoBehaviour b in BehavioursOf(g))
						Disable(b);
				Detach(go);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					g.components.ForEach(c => c.destroyed = true);
				}
			}
			else if (o is Transform)
				Debug.LogError("Destroying the transform component is not allowed.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour b)
					Disable(b);
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else
				o.destroyed = true;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			if (routine == null || b.destroyed || b.go.isPrefab || !b.go.activeInHierarchy)
			{
				Debug.LogError(routine == null ? "StartCoroutine was given no routine"
					: "Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(b, routine);
			routines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine co in routines)
				if (ReferenceEquals(co.owner, b))
					co.done = true;
		}

		// Runs the routine up to its next yield; a yielded IEnumerator runs nested in place.
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.stack.Count == 0)
				{
					co.done = true;
					return;
				}
				IEnumerator e = co.stack.Peek();
				bool more = false;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex); co.done = true; }
				if (co.done)
					return;
				if (!more)
					co.stack.Pop();
				else if (e.Current is IEnumerator nested)
					co.stack.Push(nested);
				else
				{
					co.wait = e.Current;
					co.yieldFrame = frame;
					co.yieldAfterEndOfFrame = endOfFrameReached;
					if (co.wait is WaitForSeconds w)
						co.resumeTime = Time.time + w.seconds;
					return;
				}
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.wait is WaitForEndOfFrame)
				return endOfFrame && (co.yieldFrame < frame || !co.yieldAfterEndOfFrame);
			if (endOfFrame || co.yieldFrame >= frame)
				return false;
			switch (co.wait)
			{
				case WaitForSeconds _: return Time.time >= co.resumeTime - 1e-5f;
				case WWW www: return www.isDone;
				case Coroutine other: return other.done;
				default: return true;
			}
		}

		static void ResumeRoutines(bool endOfFrame)
		{
			foreach (Coroutine co in routines.ToArray())
			{
				if (!co.done && (co.owner.destroyed || !co.owner.go.activeInHierarchy))
					co.done = true;
				else if (!co.done && Ready(co, endOfFrame))
					Step(co);
			}
			routines.RemoveAll(c => c.done);
		}

		// ---- reflection calls ----

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			if (methodCache.TryGetValue((type, name, argCount), out MethodInfo found))
				return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = Array.Find(t.GetMethods(flags), m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount);
			return methodCache[(type, name, argCount)] = found;
		}

		static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, 0);
			if (m != null)
				Invoke(b, m, null);
		}

		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			catch (Exception ex)
			{
				Report(ex);
			}
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (MonoBehaviour b in BehavioursOf(go))
			{
				Type t = b.GetType();
				MethodInfo m = hasValue ? FindMethod(t, name, 1) ?? FindMethod(t, name, 0) : FindMethod(t, name, 0) ?? FindMethod(t, name, 1);
				if (m == null || b.destroyed)
					continue;
				received = true;
				Invoke(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Report(Exception ex)
		{
			string text = ex.GetType().Name + ": " + ex.Message;
			Console.Error.WriteLine(text + "\n" + ex.StackTrace);
			Errors.Add(text + "\n" + ex.StackTrace);
		}
	}
}
