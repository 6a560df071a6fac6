// Stand-in for the SimpleJSON library: a small JSON parser and writer (JSONNode, JSONClass, JSONArray, JSONData).
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public class JSONNode
	{
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }
		/// <summary>
		/// Indexing a node that is neither an object nor an array gives a new empty node in this
		/// stub, where SimpleJSON's base indexers give null.
		/// </summary>
		public virtual JSONNode this[string key] { get { return new JSONNode(); } set { } }
		public virtual JSONNode this[int index] { get { return new JSONNode(); } set { } }

		public virtual void Add(string key, JSONNode item) { }
		public void Add(JSONNode item) { Add(null, item); }

		public int AsInt
		{
			get { return (int)Number(); }
			set { SetNumber(value.ToString(CultureInfo.InvariantCulture)); }
		}

		public float AsFloat
		{
			get { return (float)Number(); }
			set { SetNumber(value.ToString("R", CultureInfo.InvariantCulture)); }
		}

		double Number()
		{
			double d;
			return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		// Sets a number, written without quotes.
		internal virtual void SetNumber(string v) { }

		public override string ToString() { return "null"; }

		public static implicit operator JSONNode(string s) { return new JSONData(s); }
		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

		internal static string Quote(string s)
		{
			StringBuilder sb = new StringBuilder("\"");
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			return sb.Append('"').ToString();
		}

		public static JSONNode Parse(string aJSON)
		{
			int i = 0;
			return new Parser { s = aJSON }.Read(ref i);
		}

		class Parser
		{
			public string s;

			void Skip(ref int i)
			{
				while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
			}

			public JSONNode Read(ref int i)
			{
				Skip(ref i);
				char c = s[i];
				if (c == '{')
				{
					JSONClass o = new JSONClass();
					i++;
					Skip(ref i);
					while (s[i] != '}')
					{
						Skip(ref i);
						string key = ReadString(ref i);
						Skip(ref i);
						i++; // ':'
						o.Add(key, Read(ref i));
						Skip(ref i);
						if (s[i] == ',') i++;
					}
					i++;
					return o;
				}
				if (c == '[')
				{
					JSONArray a = new JSONArray();
					i++;
					Skip(ref i);
					while (s[i] != ']')
					{
						a.Add(Read(ref i));
						Skip(ref i);
						if (s[i] == ',') i++;
						Skip(ref i);
					}
					i++;
					return a;
				}
				if (c == '"') return new JSONData(ReadString(ref i));
				int start = i;
				while (i < s.Length && ",}] \t\r\n".IndexOf(s[i]) < 0) i++;
				string tok = s.Substring(start, i - start);
				return tok == "null" ? new JSONNode() : new JSONData(tok) { quoted = false };
			}

			string ReadString(ref int i)
			{
				StringBuilder sb = new StringBuilder();
				i++;
				while (s[i] != '"')
				{
					char c = s[i++];
					if (c == '\\')
					{
						c = s[i++];
						switch (c)
						{
							case 'n': c = '\n'; break;
							case 'r': c = '\r'; break;
							case 't': c = '\t'; break;
							case 'b': c = '\b'; break;
							case 'f': c = '\f'; break;
							case 'u':
								c = (char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber);
								i += 4;
								break;
						}
					}
					sb.Append(c);
				}
				i++;
				return sb.ToString();
			}
		}
	}

	// A string or a number; numbers (set through AsInt/AsFloat or parsed unquoted) are written without quotes.
	public class JSONData : JSONNode
	{
		string data;
		internal bool quoted = true;

		public JSONData(string aData) { data = aData; }
		public JSONData(int aData) { AsInt = aData; }
		public JSONData(float aData) { AsFloat = aData; }

		public override string Value
		{
			get { return data; }
			set { data = value; quoted = true; }
		}

		internal override void SetNumber(string v) { data = v; quoted = false; }

		public override string ToString() { return quoted ? Quote(data) : data; }
	}

	public class JSONArray : JSONNode
	{
		List<JSONNode> list = new List<JSONNode>();

		public override int Count { get { return list.Count; } }

		public override JSONNode this[int index]
		{
			get { return index < list.Count ? list[index] : new JSONNode(); }
			// Setting an index at or past the end throws here, where SimpleJSON's JSONArray
			// appends the item instead.
			set { list[index] = value; }
		}

		public override void Add(string key, JSONNode item) { list.Add(item); }

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("[");
			for (int i = 0; i < list.Count; i++) sb.Append(i > 0 ? "," : "").Append(list[i].ToString());
			return sb.Append(']').ToString();
		}
	}

	public class JSONClass : JSONNode
	{
		List<string> keys = new List<string>();
		Dictionary<string, JSONNode> dict = new Dictionary<string, JSONNode>();

		public override int Count { get { return keys.Count; } }

		public override JSONNode this[string key]
		{
			get { return dict.ContainsKey(key) ? dict[key] : new JSONLazy(this, key); }
			set { Add(key, value); }
		}

		public override void Add(string key, JSONNode item)
		{
			// A null key throws here, so Add(item) on an object throws too, where SimpleJSON's
			// JSONClass stores such an item under a generated key.
			if (!dict.ContainsKey(key)) keys.Add(key);
			dict[key] = item;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			for (int i = 0; i < keys.Count; i++) sb.Append(i > 0 ? "," : "").Append(Quote(keys[i])).Append(':').Append(dict[keys[i]].ToString());
			return sb.Append('}').ToString();
		}
	}

	// What a missing key reads as: empty; setting a value on it adds the key to its object.
	class JSONLazy : JSONNode
	{
		JSONClass parent;
		string key;

		/// <summary>
		/// No == overload exists here, so the node for a missing key does not compare equal to
		/// null, unlike SimpleJSON's lazy creator, which does.
		/// </summary>
		public JSONLazy(JSONClass parent, string key) { this.parent = parent; this.key = key; }

		public override string Value
		{
			get { return ""; }
			set { parent.Add(key, new JSONData(value)); }
		}

		internal override void SetNumber(string v) { parent.Add(key, new JSONData(v) { quoted = false }); }
	}
}
