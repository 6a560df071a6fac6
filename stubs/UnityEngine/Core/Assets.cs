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
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, where Unity's Shader.Find gives null for a shader it
		/// does not know.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		Dictionary<string, object> props = new Dictionary<string, object>();

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { name = source.name; shader = source.shader; color = source.color; props = new Dictionary<string, object>(source.props); }
		public void SetColor(string name, Color value) { if (name == "_Color") color = value; props[name] = value; }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { return props.TryGetValue(name, out object v) ? (float)v : 0f; }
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
	}
}
