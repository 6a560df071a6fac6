// Stands in for UnityEngine's Camera (plain perspective/orthographic maths on a 1280x720 screen) and the drawing,
// particle, sound and light components: fields kept, nothing drawn or played.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public int eventMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public DepthTextureMode depthTextureMode { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public bool hdr { get; set; }
		public bool useOcclusionCulling { get; set; } = true;
		public Texture targetTexture { get; set; }
		public float[] layerCullDistances { get; set; } = new float[32];
		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public int pixelWidth => (int)pixelRect.width;
		public int pixelHeight => (int)pixelRect.height;
		float aspectSet = -1f;
		public float aspect { get { return aspectSet > 0 ? aspectSet : pixelRect.width / pixelRect.height; } set { aspectSet = value; } }
		public void ResetAspect() { aspectSet = -1f; }
		/// <summary>
		/// Does nothing here, whereas Unity's Camera.Render draws the camera's view at once.
		/// </summary>
		public void Render() { }

		public static Camera main => EngineHost.SceneObjects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public static Camera mainCamera => main;
		/// <summary>
		/// Unity's Camera.current is the camera now rendering and is null outside rendering
		/// callbacks, but this stub always gives main.
		/// </summary>
		public static Camera current => main;
		public static Camera[] allCameras => EngineHost.SceneObjects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToArray();
		public static int allCamerasCount => allCameras.Length;

		// camera-space half extents of the view at distance 1 (perspective) or absolute (orthographic)
		Vector2 Half => orthographic ? new Vector2(orthographicSize * aspect, orthographicSize)
			: new Vector2((float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * aspect, (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad));
		Vector2 ToNdc(Vector3 s) { Rect p = pixelRect; return new Vector2((s.x - p.x) / p.width * 2f - 1f, (s.y - p.y) / p.height * 2f - 1f); }

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector2 n = ToNdc(s), h = Half;
			Vector3 local = orthographic ? new Vector3(n.x * h.x, n.y * h.y, s.z) : new Vector3(n.x * h.x * s.z, n.y * h.y * s.z, s.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			Vector2 h = Half;
			float d = orthographic || Math.Abs(l.z) < 1e-6f ? 1f : l.z;
			Rect p = pixelRect;
			return new Vector3(p.x + (l.x / (d * h.x) + 1f) * 0.5f * p.width, p.y + (l.y / (d * h.y) + 1f) * 0.5f * p.height, l.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect p = pixelRect; return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect p = pixelRect; return new Vector3((s.x - p.x) / p.width, (s.y - p.y) / p.height, s.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(ViewportToScreenPoint(v));
		public Vector3 WorldToViewportPoint(Vector3 w) => ScreenToViewportPoint(WorldToScreenPoint(w));
		public Ray ViewportPointToRay(Vector3 v) => ScreenPointToRay(ViewportToScreenPoint(v));
	}

	public class Renderer : Component
	{
		int owner;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Only the enabled flag and the object's active state decide this here, whereas in Unity a
		/// renderer is visible when any camera sees it.
		/// </summary>
		public bool isVisible => enabled && gameObject.activeInHierarchy;
		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int lightmapIndex { get; set; } = -1;
		public Material[] sharedMaterials { get; set; } = { new Material() };
		public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } set { sharedMaterials = new[] { value }; } }
		// as Unity: the first use of material(s) gives this renderer its own copies
		public Material[] materials
		{
			get
			{
				if (owner != GetInstanceID()) { sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray(); owner = GetInstanceID(); }
				return sharedMaterials;
			}
			set { sharedMaterials = value; owner = GetInstanceID(); }
		}
		public Material material { get { return materials.Length > 0 ? materials[0] : null; } set { materials = new[] { value }; } }
		/// <summary>
		/// This box is centred on the position and takes lossyScale as its size, whereas Unity's
		/// bounds is the world-space box around the rendered mesh.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
	}

	public class MeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public bool updateWhenOffscreen { get; set; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
		/// <summary>
		/// Returns the shared mesh itself, whereas Unity's mesh getter gives this filter its own
		/// copy on first use, so edits made through it here reach every holder of that mesh.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		public bool useWorldSpace { get; set; } = true;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public int positionCount { get { return points.Length; } set { Array.Resize(ref points, value); } }
		public void SetVertexCount(int count) { positionCount = count; }
		public void SetPosition(int index, Vector3 p) { points[index] = p; }
		public Vector3 GetPosition(int index) => points[index];
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public bool autodestruct { get; set; }
		/// <summary>
		/// Removes nothing here, whereas in Unity it clears every point of the trail.
		/// </summary>
		public void Clear() { }
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool playOnAwake { get; set; } = true;
		public bool loop { get; set; } = true;
		public bool enableEmission { get; set; } = true;
		public float emissionRate { get; set; } = 10f;
		public float duration { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startDelay { get; set; }
		public float startRotation { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public float gravityModifier { get; set; }
		public Color startColor { get; set; } = Color.white;
		public float time { get; set; }
		/// <summary>
		/// Always zero, since no particles are ever made here; Emit, Clear and Simulate below also
		/// do nothing.
		/// </summary>
		public int particleCount => 0;
		public int maxParticles { get; set; } = 1000;
		public bool isPlaying => playing && gameObject.activeInHierarchy;
		public bool isStopped => !playing;
		public bool isPaused => false;
		public bool IsAlive(bool withChildren = true) => isPlaying;
		public void Play(bool withChildren = true) { playing = true; }
		public void Stop(bool withChildren = true) { playing = false; }
		/// <summary>
		/// Pause only clears the playing flag, so afterwards isStopped is true and isPaused false,
		/// whereas Unity reports a paused system as paused and not stopped.
		/// </summary>
		public void Pause(bool withChildren = true) { playing = false; }
		public void Clear(bool withChildren = true) { }
		public void Emit(int count) { }
		public void Simulate(float t, bool withChildren = true, bool restart = true) { }
	}

	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
		public bool emit { get; set; } = true;
		public float minSize { get; set; } = 0.1f;
		public float maxSize { get; set; } = 0.1f;
		public float minEnergy { get; set; } = 3f;
		public float maxEnergy { get; set; } = 3f;
		public float minEmission { get; set; } = 50f;
		public float maxEmission { get; set; } = 50f;
		public float emitterVelocityScale { get; set; } = 0.05f;
		public Vector3 worldVelocity { get; set; }
		public Vector3 localVelocity { get; set; }
		public Vector3 rndVelocity { get; set; }
		public bool useWorldSpace { get; set; }
		public int particleCount => 0;
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}

	public class ParticleAnimator : Component
	{
		public bool autodestruct { get; set; }
		public bool doesAnimateColor { get; set; } = true;
		public Color[] colorAnimation { get; set; } = new Color[5];
		public Vector3 force { get; set; }
		public Vector3 rndForce { get; set; }
		public float damping { get; set; } = 1f;
		public float sizeGrow { get; set; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float panStereo { get; set; }
		public float spatialBlend { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public float time { get; set; }
		/// <summary>
		/// No clock runs here, so a played source stays playing until Stop or Pause, even with a
		/// clip that would have ended in Unity.
		/// </summary>
		public bool isPlaying => playing && isActiveAndEnabled;
		public void Play() { playing = true; }
		public void Play(ulong delay) { playing = true; }
		public void PlayDelayed(float delay) { playing = true; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		/// <summary>
		/// Does nothing here, whereas Unity makes a temporary object with an AudioSource at the
		/// point and plays the clip there.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public enum LightType { Spot, Directional, Point, Area }
	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; } = 1f;
		public int cullingMask { get; set; } = -1;
	}

	public class Projector : Behaviour
	{
		public Material material { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 10f;
		public float fieldOfView { get; set; } = 60f;
		public float aspectRatio { get; set; } = 1f;
		public float nearClipPlane { get; set; } = 0.1f;
		public float farClipPlane { get; set; } = 100f;
		public int ignoreLayers { get; set; }
	}

	public class Skybox : Behaviour
	{
		public Material material { get; set; }
	}

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = Color.gray;
		public static float fogDensity { get; set; } = 0.01f;
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawRay(Ray r) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling = true) { }
	}
}
