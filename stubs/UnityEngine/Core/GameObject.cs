// Stand-in for UnityEngine.GameObject: components, tag, layer, activation, Find, messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset, persistent;
		internal Transform trans;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			objName = name;
			trans = new Transform();
			trans.gameObject = this;
			components.Add(trans);
			EngineHost.allObjects.Add(this);
			EngineHost.sceneCache = null;
			foreach (var t in types) AddComponent(t);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool isAsset { get { return trans.root.gameObject.asset; } }
		public bool activeInHierarchy { get { return !destroyed && activeTree && !isAsset; } }
		internal bool activeTree { get { return activeSelf && (trans.parent == null || trans.parent.gameObject.activeTree); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			EngineHost.Refresh(this);
		}
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		static Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
		public Component AddComponent(string className)
		{
			if (!typesByName.TryGetValue(className, out Type t))
				typesByName[className] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
					.FirstOrDefault(x => x.Name == className && typeof(Component).IsAssignableFrom(x));
			if (t == null) { Debug.LogError("AddComponent: no class named " + className); return null; }
			return AddComponent(t);
		}
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			EngineHost.Refresh(this);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T GetComponentInChildren<T>() { return trans.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return trans.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return trans.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return trans.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return trans.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return trans.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;	// Unity sends no message to an inactive object
			bool got = false;
			foreach (var c in components.ToList()) if (c is MonoBehaviour mb && !mb.destroyed) got |= mb.Message(methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			// Each object below gets DontRequireReceiver, so the options argument is ignored and a
			// broadcast that nobody receives logs nothing, whereas Unity logs an error for
			// RequireReceiver.
			foreach (var t in trans.GetComponentsInChildren<Transform>()) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/")) { var g = EngineHost.FindByPath(name.TrimStart('/')); return g != null && g.activeInHierarchy ? g : null; }
			return EngineHost.SceneObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that is not defined just finds nothing and gives null here, unlike Unity, which
		/// throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return EngineHost.SceneObjects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineHost.SceneObjects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}
}
