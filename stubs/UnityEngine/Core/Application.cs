// Stand-in for UnityEngine.Application, Resources, SystemInfo and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static bool isLoadingLevel { get { return EngineHost.isLoading; } }
		// a local network: the billing stand-in is reached; WWW still has no network
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		/// <summary>
		/// Always Android here, where Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static string persistentDataPath { get { return Environment.CurrentDirectory; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static void LoadLevel(string name) { EngineHost.LoadScene(name); }
		public static void LoadLevel(int index) { EngineHost.LoadScene(EngineHost.sceneOrder[index]); }
		public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.LoadAsync(name, false); }
		public static AsyncOperation LoadLevelAsync(int index) { return EngineHost.LoadAsync(EngineHost.sceneOrder[index], false); }
		public static void LoadLevelAdditive(string name) { EngineHost.LoadAsync(name, true); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return EngineHost.LoadAsync(name, true); }
		/// <summary>
		/// Only logs here; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }
		/// <summary>
		/// Does nothing here; Unity opens the URL.
		/// </summary>
		public static void OpenURL(string url) { }
	}

	public static class Resources
	{
		internal static Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

		// the registered prefab, else a blank placeholder of that name (missing art)
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		/// <summary>
		/// Unity's Resources.Load gives null for a path it cannot find; here a placeholder is made
		/// instead and cached per path and type.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			if (EngineHost.prefabs.TryGetValue(path, out GameObject p) && p != null && type.IsInstanceOfType(p)) return p;
			if (cache.TryGetValue((path, type), out Object o) && o != null) return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject) || type == typeof(Object)) o = EngineHost.NewPrefab(name);
			else if (typeof(Component).IsAssignableFrom(type)) o = EngineHost.NewPrefab(name).AddComponent(type);
			else { o = (Object)Activator.CreateInstance(type, true); o.name = name; }
			return cache[(path, type)] = o;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				using (var sha = System.Security.Cryptography.SHA1.Create())
					return Convert.ToHexString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message ?? "Null"); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
		public static void LogException(Exception e, Object context) { LogException(e); }
	}
}
