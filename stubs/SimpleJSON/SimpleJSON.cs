// Stand-in for SimpleJSON (the old App42-bundled version): a real JSON tree and writer; values are kept as text and written quoted, as that version does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public class JSONNode
	{
		public virtual JSONNode this[string aKey] { get { return null; } set { } }
		public virtual JSONNode this[int aIndex] { get { return null; } set { } }
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual IEnumerable<JSONNode> Children { get { yield break; } }

		public virtual void Add(string aKey, JSONNode aItem)
		{
		}

		public virtual JSONNode Remove(string aKey)
		{
			return null;
		}

		public int AsInt
		{
			get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
			set { Value = value.ToString(CultureInfo.InvariantCulture); }
		}

		public static implicit operator JSONNode(string s)
		{
			return new JSONData(s);
		}

		// The scripts add ints directly (JSONClass.Add(key, int)).
		public static implicit operator JSONNode(int n)
		{
			return new JSONData(n);
		}

		public static bool operator ==(JSONNode a, object b)
		{
			// Matches a string by its Value, whereas SimpleJSON compares references, apart from
			// treating its lazy placeholder as equal to null, so node == "x" is false there even
			// when the text matches.
			if (ReferenceEquals(a, null) || b == null)
				return ReferenceEquals(a, null) && b == null;
			if (b is string)
				return a.Value == (string)b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal static string Escape(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in s)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}
	}

	public class JSONArray : JSONNode
	{
		List<JSONNode> list = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			// An out-of-range index gives null here, whereas SimpleJSON returns a lazy placeholder
			// that equals null but is not a null reference.
			get { return aIndex < 0 || aIndex >= list.Count ? null : list[aIndex]; }
			set
			{
				if (aIndex < 0 || aIndex >= list.Count)
					list.Add(value);
				else
					list[aIndex] = value;
			}
		}

		public override int Count { get { return list.Count; } }
		public override IEnumerable<JSONNode> Children { get { return list; } }

		public override void Add(string aKey, JSONNode aItem)
		{
			list.Add(aItem);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("[");
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0)
					sb.Append(", ");
				sb.Append(list[i] == null ? "null" : list[i].ToString());
			}
			return sb.Append("]").ToString();
		}
	}

	public class JSONClass : JSONNode
	{
		// Kept in insertion order, as the writer shows it.
		List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		int IndexOf(string aKey)
		{
			for (int i = 0; i < items.Count; i++)
				if (items[i].Key == aKey)
					return i;
			return -1;
		}

		public override JSONNode this[string aKey]
		{
			// A missing key gives null here, whereas SimpleJSON returns a lazy placeholder that
			// equals null and adds the key once something is assigned to it.
			get { int i = IndexOf(aKey); return i < 0 ? null : items[i].Value; }
			set { Add(aKey, value); }
		}

		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= items.Count ? null : items[aIndex].Value; }
			set
			{
				if (aIndex >= 0 && aIndex < items.Count)
					items[aIndex] = new KeyValuePair<string, JSONNode>(items[aIndex].Key, value);
			}
		}

		public override int Count { get { return items.Count; } }

		public override IEnumerable<JSONNode> Children
		{
			get
			{
				foreach (KeyValuePair<string, JSONNode> kv in items)
					yield return kv.Value;
			}
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			if (string.IsNullOrEmpty(aKey))
				aKey = Guid.NewGuid().ToString();
			int i = IndexOf(aKey);
			if (i < 0)
				items.Add(new KeyValuePair<string, JSONNode>(aKey, aItem));
			else
				items[i] = new KeyValuePair<string, JSONNode>(aKey, aItem);
		}

		public override JSONNode Remove(string aKey)
		{
			int i = IndexOf(aKey);
			if (i < 0)
				return null;
			JSONNode n = items[i].Value;
			items.RemoveAt(i);
			return n;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0)
					sb.Append(", ");
				sb.Append('"').Append(Escape(items[i].Key)).Append("\":");
				sb.Append(items[i].Value == null ? "null" : items[i].Value.ToString());
			}
			return sb.Append("}").ToString();
		}
	}

	public class JSONData : JSONNode
	{
		string data;

		public JSONData(string aData)
		{
			data = aData;
		}

		public JSONData(int aData)
		{
			AsInt = aData;
		}

		public override string Value { get { return data; } set { data = value; } }

		public override string ToString()
		{
			return "\"" + Escape(data ?? "") + "\"";
		}
	}
}
