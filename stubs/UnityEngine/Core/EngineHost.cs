// The engine's part of Unity: the frame loop, scene loading, object lifetime and message timing (see CONTRACT).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 0.02f;
		internal static List<GameObject> allObjects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<(float, Object)> timedDestroys = new List<(float, Object)>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<string> sceneOrder = new List<string>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static List<(string name, bool additive, AsyncOperation op)> pendingLoads = new List<(string, bool, AsyncOperation)>();
		internal static int building, scriptDepth;
		static bool inFrame;
		static string prefsFile;

		public static void RegisterScene(string name, Action build) { if (!scenes.ContainsKey(name)) sceneOrder.Add(name); scenes[name] = build; }
		public static GameObject NewPrefab(string name) { var g = new GameObject(name); g.asset = true; sceneCache = null; return g; }
		public static void RegisterPrefab(string name, GameObject prefab) { prefabs[name] = prefab; }
		public static IEnumerable<GameObject> SceneObjects { get { return Scene(); } }
		// cached until an object is created, destroyed or moved (a new list each time, so callers may go on enumerating)
		internal static List<GameObject> sceneCache;
		internal static List<GameObject> Scene() { return sceneCache ?? (sceneCache = allObjects.Where(g => !g.destroyed && !g.isAsset).ToList()); }
		internal static bool isLoading { get { return pendingLoads.Count > 0; } }

		public static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			return path;
		}
		public static GameObject FindByPath(string path)
		{
			var all = SceneObjects.Where(g => PathOf(g) == path).ToList();
			return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
		}

		public static string PlayerPrefsFile
		{
			get { return prefsFile ?? Environment.GetEnvironmentVariable("GAME_PLAYERPREFS") ?? "playerprefs.txt"; }
			set { prefsFile = value; PlayerPrefs.Load(); }
		}

		// from a script (a message or a frame) the load waits for the end of the frame, as Unity's does
		public static void LoadScene(string name) { if (inFrame || scriptDepth > 0) pendingLoads.Add((name, false, null)); else DoLoad(name, false); }
		internal static AsyncOperation LoadAsync(string name, bool additive)
		{
			var op = new AsyncOperation();
			pendingLoads.Add((name, additive, op));
			return op;
		}

		static void DoLoad(string name, bool additive)
		{
			if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Level '" + name + "' couldn't be loaded: no scene builder registered"); return; }
			if (!additive)
				foreach (var g in SceneObjects.Where(g => g.transform.parent == null && !g.persistent)) DestroyNow(g);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			building++;
			try { build(); }
			catch (Exception e) { Debug.LogException(e); }
			finally { building--; }
			foreach (var g in SceneObjects.Where(g => g.transform.parent == null)) Refresh(g);
			if (!additive)
				foreach (var g in SceneObjects.Where(g => g.activeInHierarchy))
					foreach (var mb in g.GetComponents<MonoBehaviour>()) if (mb.isLiveInScene) mb.Message("OnLevelWasLoaded", Application.loadedLevel);
		}

		// sends Awake/OnEnable/OnDisable to the tree of g as its active and enabled state now says
		internal static void Refresh(GameObject g)
		{
			if (building > 0 || g.destroyed) return;
			foreach (var t in g.transform.Tree(true))
			{
				bool act = t.gameObject.activeInHierarchy;
				foreach (var c in t.gameObject.components.ToList())
				{
					if (c.destroyed) continue;
					var mb = c as MonoBehaviour;
					if (act && !c.awoken) { c.awoken = true; mb?.Message("Awake"); }
					bool live = act && !c.destroyed && (!(c is Behaviour b) || b.isEnabled);
					if (live != c.live) { c.live = live; mb?.Message(live ? "OnEnable" : "OnDisable"); }
					if (!act && mb != null) mb.StopAllCoroutines();
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g)
			{
				var tree = g.transform.Tree(true).ToList();
				foreach (var t in tree) foreach (var c in t.gameObject.components.ToList()) Disable(c);
				var comps = tree.SelectMany(t => t.gameObject.components).Where(c => !c.destroyed).ToList();
				foreach (var c in comps) if (c.awoken) (c as MonoBehaviour)?.Message("OnDestroy");
				foreach (var c in comps) Kill(c, false);
				foreach (var t in tree) t.gameObject.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.RemoveAll(x => ReferenceEquals(x, g.transform));
				allObjects.RemoveAll(x => x.destroyed);
				sceneCache = null;
			}
			else if (obj is Component c)
			{
				// Destroying a Transform is silently ignored here; Unity logs an error for it.
				if (c is Transform) return;
				Disable(c); Kill(c, true);
				c.gameObject.components.RemoveAll(x => ReferenceEquals(x, c));
			}
			else obj.destroyed = true;
		}
		static void Disable(Component c)
		{
			if (c.live) { c.live = false; (c as MonoBehaviour)?.Message("OnDisable"); }
		}
		static void Kill(Component c, bool message)
		{
			if (c.destroyed) return;
			if (message && c.awoken) (c as MonoBehaviour)?.Message("OnDestroy");
			c.destroyed = true;
			if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.invokes.Clear(); }
		}

		/// <summary>
		/// Each frame advances time by exactly FrameTime, scaled by timeScale, and FixedUpdate with
		/// its coroutine step runs once per frame after LateUpdate, whereas Unity runs FixedUpdate
		/// zero or more times per frame, before Update, on its own fixed timestep.
		/// </summary>
		public static void Frame()
		{
			inFrame = true;
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// Real time here is simulated and steps by FrameTime whatever the time scale, not the
			// wall clock that Unity reads.
			Time.realtimeSinceStartup += FrameTime;
			var scene = Scene();
			var comps = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
			var mbs = comps.OfType<MonoBehaviour>().ToList();
			foreach (var mb in mbs) if (mb.isLiveInScene && !mb.started) { mb.started = true; mb.Message("Start"); }
			foreach (var mb in mbs) if (mb.isLiveInScene && mb.started) mb.Message("Update");
			foreach (var c in comps)
				if (c.isLiveInScene)
					try { c.EngineUpdate(Time.deltaTime); }
					catch (Exception e) { Debug.LogException(e); }
			foreach (var mb in mbs) if (!mb.destroyed) foreach (var co in mb.routines.ToList()) co.Step(false);
			foreach (var mb in scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.invokes.Count > 0).ToList())
				if (!mb.destroyed) mb.RunInvokes();
			foreach (var mb in mbs) if (mb.isLiveInScene && mb.started) mb.Message("LateUpdate");
			Time.inFixedTimeStep = true;
			foreach (var mb in mbs) if (mb.isLiveInScene && mb.started) mb.Message("FixedUpdate");
			foreach (var mb in mbs) if (!mb.destroyed) foreach (var co in mb.routines.ToList()) co.Step(true);
			Time.inFixedTimeStep = false;
			foreach (var d in timedDestroys.Where(d => d.Item1 <= Time.time).ToList()) { timedDestroys.Remove(d); destroyQueue.Add(d.Item2); }
			var dq = destroyQueue.ToList();
			destroyQueue.Clear();
			foreach (var o in dq) DestroyNow(o);
			var loads = pendingLoads.ToList();
			pendingLoads.Clear();
			foreach (var l in loads) { DoLoad(l.name, l.additive); if (l.op != null) l.op.isDone = true; }
			Input.EngineFrameEnd();
			inFrame = false;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 0.001);
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Reset()
		{
			foreach (var g in allObjects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			allObjects.Clear(); sceneCache = null; destroyQueue.Clear(); timedDestroys.Clear(); pendingLoads.Clear();
			scenes.Clear(); sceneOrder.Clear(); prefabs.Clear(); Resources.cache.Clear();
			building = scriptDepth = 0; inFrame = false;
			Time.time = Time.realtimeSinceStartup = 0; Time.deltaTime = FrameTime; Time.frameCount = 0; Time.timeScale = 1; Time.fixedDeltaTime = FrameTime;
			Application.loadedLevelName = ""; Application.loadedLevel = -1;
			Random.seed = 0;
			Input.EngineReset();
		}
	}
}
