// Stand-in for Photon's message format: RPC arguments written plainly. int, float, bool, string, enums, arrays
// (object[], int[], enum arrays...) and plain structs/classes by their public fields (Vector3, Quaternion...).
using System;
using System.IO;
using System.Reflection;

static class PhotonWire
{
	public static byte[] Pack(object[] msg)
	{
		MemoryStream ms = new MemoryStream();
		Write(new BinaryWriter(ms), msg);
		return ms.ToArray();
	}

	public static object[] Unpack(byte[] b)
	{
		return (object[])Read(new BinaryReader(new MemoryStream(b)));
	}

	static void Write(BinaryWriter w, object o)
	{
		if (o == null) { w.Write('n'); return; }
		Type t = o.GetType();
		if (o is int) { w.Write('i'); w.Write((int)o); }
		else if (o is float) { w.Write('f'); w.Write((float)o); }
		else if (o is bool) { w.Write('b'); w.Write((bool)o); }
		else if (o is string) { w.Write('s'); w.Write((string)o); }
		else if (t.IsEnum) { w.Write('e'); w.Write(t.FullName); w.Write(Convert.ToInt32(o)); }
		else if (t.IsArray)
		{
			Array a = (Array)o;
			w.Write('a');
			w.Write(t.GetElementType().FullName);
			w.Write(a.Length);
			foreach (object e in a) Write(w, e);
		}
		else
		{
			// Any other type goes by its public fields; Photon throws for a type not registered as
			// a custom type.
			w.Write('o');
			w.Write(t.FullName);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public)) Write(w, f.GetValue(o));
		}
	}

	static object Read(BinaryReader r)
	{
		switch (r.ReadChar())
		{
		case 'i': return r.ReadInt32();
		case 'f': return r.ReadSingle();
		case 'b': return r.ReadBoolean();
		case 's': return r.ReadString();
		case 'e': return Enum.ToObject(Find(r.ReadString()), r.ReadInt32());
		case 'a':
			Type et = Find(r.ReadString());
			Array a = Array.CreateInstance(et, r.ReadInt32());
			for (int i = 0; i < a.Length; i++) a.SetValue(Read(r), i);
			return a;
		case 'o':
			Type t = Find(r.ReadString());
			object o = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(o, Read(r));
			return o;
		}
		return null;
	}

	static Type Find(string name)
	{
		return Type.GetType(name) ?? typeof(PhotonWire).Assembly.GetType(name);
	}
}
