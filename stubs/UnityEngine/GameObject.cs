// Stand-in for the Unity engine: scene object holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isPrefab;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (register)
				Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parentField == null || transform.parentField.go.activeInHierarchy);

		public void SetActive(bool value)
		{
			// On a destroyed object this quietly does nothing, unlike Unity, which throws a
			// MissingReferenceException.
			if (active == value || destroyed)
				return;
			Engine.ChangeHierarchy(this, () => active = value);
		}

		public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

		public Component GetComponent(Type type) => components.Find(c => !c.destroyed && type.IsInstanceOfType(c));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b && !isPrefab)
			{
				Engine.behaviours.Add(b);
				Engine.Activate(b);
			}
			return c;
		}

		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true);

		public static GameObject Find(string name) => Engine.objects.Find(go => !go.destroyed && go.name == name && go.activeInHierarchy);

		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
	}
}
