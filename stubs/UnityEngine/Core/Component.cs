// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: messages by reflection, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, live;

		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Collider collider { get { return go.collider; } }
		public Camera camera { get { return go.camera; } }
		internal bool isLiveInScene { get { return live && !destroyed; } }

		// called each frame on live components (stand-in components override it)
		protected internal virtual void EngineUpdate(float dt) { }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type) { return transform.Tree(false).Select(t => t.gameObject.GetComponent(type)).FirstOrDefault(c => c != null); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.Tree(includeInactive).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.GetComponent(typeof(T)) is T c) return c;
			return default(T);
		}
		public bool CompareTag(string t) { return go.tag == t; }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.BroadcastMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; if (go != null) EngineHost.Refresh(go); }
		}
		public bool isActiveAndEnabled { get { return isEnabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> routines = new List<Coroutine>();
		internal List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal class InvokeEntry { public string method; public float time, repeat; }
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();


		// finds an instance method (private ones of base classes too) with at most one parameter
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		// calls the named method (engine messages, SendMessage); an IEnumerator result runs as a coroutine
		internal bool Message(string name, object arg = null)
		{
			MethodInfo m = FindMethod(GetType(), name);
			if (m == null) return false;
			object result = null;
			EngineHost.scriptDepth++;
			try { result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			finally { EngineHost.scriptDepth--; }
			if (result is IEnumerator en) StartCoroutine(en);
			return true;
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = FindMethod(GetType(), methodName);
			// A name with no matching method throws a NullReferenceException here, where Unity
			// logs an error and starts nothing.
			var en = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return StartCoroutine(en, methodName);
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			var co = new Coroutine { owner = this, methodName = methodName, root = routine };
			if (destroyed || go == null || !go.activeInHierarchy)
			{
				// Logged as a warning here, where Unity logs this as an error.
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + (go == null ? "" : go.name) + "' is inactive!");
				co.done = true;
				return co;
			}
			co.stack.Push(routine);
			routines.Add(co);
			co.Step(false);
			return co;
		}
		public void StopCoroutine(string methodName) { foreach (var c in routines.Where(c => c.methodName == methodName).ToList()) c.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (var c in routines.Where(c => c.root == routine).ToList()) c.Stop(); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopAllCoroutines() { foreach (var c in routines.ToList()) c.Stop(); }

		public void Invoke(string methodName, float time) { invokes.Add(new InvokeEntry { method = methodName, time = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new InvokeEntry { method = methodName, time = Time.time + time, repeat = repeatRate }); }
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking() { return invokes.Count > 0; }
		public bool IsInvoking(string methodName) { return invokes.Any(i => i.method == methodName); }

		// engine side: due invokes (by name, the overload with no parameters)
		internal void RunInvokes()
		{
			foreach (var i in invokes.ToList())
			{
				if (i.time > Time.time + 0.0001f || !invokes.Contains(i)) continue;
				if (i.repeat < 0) invokes.Remove(i); else i.time += Math.Max(i.repeat, EngineHost.FrameTime);
				MethodInfo m = FindMethod(GetType(), i.method);
				if (m == null || m.GetParameters().Length != 0) { Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + i.method + " couldn't be called."); continue; }
				try { m.Invoke(this, null); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				if (destroyed) return;
			}
		}
	}
}
