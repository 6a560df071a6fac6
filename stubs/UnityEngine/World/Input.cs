// Stands in for UnityEngine's Input (touches and mouse injected by the start), Touch, TouchPhase, KeyCode and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2, Menu = 319
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static List<Touch> touchList = new List<Touch>();
		static HashSet<int> mouseDown = new HashSet<int>(), mouseHeld = new HashSet<int>(), mouseUp = new HashSet<int>();
		static HashSet<KeyCode> keyDown = new HashSet<KeyCode>(), keyHeld = new HashSet<KeyCode>(), keyUp = new HashSet<KeyCode>();
		static int nextFinger;

		public static bool multiTouchEnabled { get; set; } = true;
		public static bool simulateMouseWithTouches { get; set; } = true;
		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Fixed values here; Unity reads the device's accelerometer and orientation.
		/// </summary>
		public static Vector3 acceleration => new Vector3(0, 0, -1);
		public static DeviceOrientation deviceOrientation => DeviceOrientation.LandscapeLeft;
		public static string inputString => "";
		public static bool anyKey => keyHeld.Count > 0 || mouseHeld.Count > 0;
		public static bool anyKeyDown => keyDown.Count > 0 || mouseDown.Count > 0;
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static Touch GetTouch(int index) => touchList[index];

		public static bool GetMouseButton(int button) => mouseHeld.Contains(button);
		public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
		public static bool GetMouseButtonUp(int button) => mouseUp.Contains(button);
		public static bool GetKey(KeyCode key) => keyHeld.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keyDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keyUp.Contains(key);
		/// <summary>
		/// Named keys are never held here, and only "escape" can report a press; Unity looks up any
		/// key name.
		/// </summary>
		public static bool GetKey(string name) => false;
		public static bool GetKeyDown(string name) => name == "escape" && GetKeyDown(KeyCode.Escape);
		public static bool GetKeyUp(string name) => false;
		/// <summary>
		/// Buttons and axes always read false and 0 here; Unity reads the ones set in its Input
		/// Manager.
		/// </summary>
		public static bool GetButton(string name) => false;
		public static bool GetButtonDown(string name) => false;
		public static bool GetButtonUp(string name) => false;
		public static float GetAxis(string name) => 0f;
		public static float GetAxisRaw(string name) => 0f;
		public static void ResetInputAxes() { }

		// Stand-in hook: a touch (and mouse button 0) at that screen point, Began this frame, Ended the next.
		public static void InjectTouch(Vector2 p)
		{
			touchList.Add(new Touch { fingerId = nextFinger++, position = p, phase = TouchPhase.Began, tapCount = 1, deltaTime = Time.deltaTime });
			mousePosition = p;
			mouseDown.Add(0); mouseHeld.Add(0);
		}
		// Stand-in hook: a key pressed this frame, released the next.
		public static void InjectKey(KeyCode key) { keyDown.Add(key); keyHeld.Add(key); }

		// called by the frame loop after each frame: Began touches end, Ended ones go
		internal static void EngineFrameEnd()
		{
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++) { Touch t = touchList[i]; t.phase = TouchPhase.Ended; touchList[i] = t; }
			mouseUp.Clear(); mouseUp.UnionWith(mouseHeld); mouseHeld.Clear(); mouseDown.Clear();
			keyUp.Clear(); keyUp.UnionWith(keyHeld); keyHeld.Clear(); keyDown.Clear();
			if (touchList.Count == 0) nextFinger = 0;
		}
		internal static void EngineReset()
		{
			touchList.Clear(); mouseDown.Clear(); mouseHeld.Clear(); mouseUp.Clear(); keyDown.Clear(); keyHeld.Clear(); keyUp.Clear();
			mousePosition = Vector3.zero;
			nextFinger = 0;
			Physics.Reset();
		}
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280x720 screen; Unity reports the real display size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
		public static float dpi => 160f;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static bool fullScreen { get; set; } = true;
		public static bool showCursor { get; set; } = true;
		public static Resolution currentResolution => new Resolution { width = 1280, height = 720, refreshRate = 60 };
		public static Resolution[] resolutions => new[] { currentResolution };
		/// <summary>
		/// Ignores its arguments, so width and height stay fixed; Unity changes the resolution.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}
}
