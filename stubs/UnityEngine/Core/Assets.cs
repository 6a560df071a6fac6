// Stand-ins for Unity's asset types (art is missing: blank placeholders that keep their fields).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public void SetPixel(int x, int y, Color c) { }
		public Color GetPixel(int x, int y) { return Color.white; }
		public void Apply() { }
		public bool LoadImage(byte[] data) { return false; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public int renderQueue;
		Dictionary<string, object> props = new Dictionary<string, object>();

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture;
			props = new Dictionary<string, object>(source.props);
		}
		public void SetColor(string name, Color value) { if (name == "_Color") color = value; props[name] = value; }
		public Color GetColor(string name) { return props.TryGetValue(name, out object v) ? (Color)v : color; }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public Vector4 GetVector(string name) { return props.TryGetValue(name, out object v) ? (Vector4)v : new Vector4(0, 0, 0, 0); }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { return props.TryGetValue(name, out object v) ? (float)v : 0f; }
		public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; props[name] = value; }
		public Texture GetTexture(string name) { return props.TryGetValue(name, out object v) ? (Texture)v : mainTexture; }
		public bool HasProperty(string name) { return true; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Sprite : Object { }
	public class Font : Object { }
	public class Mesh : Object { }

	public class TextAsset : Object
	{
		public string text = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}
}
