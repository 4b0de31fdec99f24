// Stand-in for JSONObject (Defective Studios, global namespace): a real JSON tree, parser and writer; strings keep their text as written, as that library does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type = Type.NULL;
	public List<JSONObject> list;
	public List<string> keys;
	public string str;
	public double n;
	public bool useInt;
	public long i;
	public bool b;

	public JSONObject()
	{
	}

	public JSONObject(string json)
	{
		if (string.IsNullOrEmpty(json))
			return;
		int p = 0;
		Parse(this, json, ref p);
	}

	public static JSONObject StringObject(string val)
	{
		JSONObject o = new JSONObject();
		o.type = Type.STRING;
		o.str = val;
		return o;
	}

	public static implicit operator bool(JSONObject o)
	{
		return (object)o != null;
	}

	public void AddField(string name, string val)
	{
		AddField(name, StringObject(val));
	}

	public void AddField(string name, int val)
	{
		JSONObject o = new JSONObject();
		o.type = Type.NUMBER;
		o.n = val;
		o.i = val;
		o.useInt = true;
		AddField(name, o);
	}

	public void AddField(string name, JSONObject obj)
	{
		if (!obj)
			return;
		if (type != Type.OBJECT)
		{
			if (keys == null)
				keys = new List<string>();
			if (type == Type.ARRAY)
			{
				for (int k = 0; k < list.Count; k++)
					keys.Add(k.ToString());
			}
			else if (list == null)
				list = new List<JSONObject>();
			type = Type.OBJECT;
		}
		keys.Add(name);
		list.Add(obj);
	}

	public void SetField(string name, JSONObject obj)
	{
		if (HasField(name))
			RemoveField(name);
		AddField(name, obj);
	}

	public void SetField(string name, int val)
	{
		if (HasField(name))
			RemoveField(name);
		AddField(name, val);
	}

	public void RemoveField(string name)
	{
		if (keys == null)
			return;
		int k = keys.IndexOf(name);
		if (k > -1)
		{
			keys.RemoveAt(k);
			list.RemoveAt(k);
		}
	}

	public bool HasField(string name)
	{
		return type == Type.OBJECT && keys.Contains(name);
	}

	public JSONObject GetField(string name)
	{
		if (type != Type.OBJECT)
			return null;
		int k = keys.IndexOf(name);
		return k < 0 ? null : list[k];
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		Write(sb);
		return sb.ToString();
	}

	void Write(StringBuilder sb)
	{
		switch (type)
		{
			case Type.STRING:
				sb.Append('"').Append(str).Append('"');
				break;
			case Type.NUMBER:
				sb.Append(useInt ? i.ToString(CultureInfo.InvariantCulture) : n.ToString("R", CultureInfo.InvariantCulture));
				break;
			case Type.BOOL:
				sb.Append(b ? "true" : "false");
				break;
			case Type.OBJECT:
				sb.Append('{');
				for (int k = 0; k < list.Count; k++)
				{
					if (k > 0)
						sb.Append(',');
					sb.Append('"').Append(keys[k]).Append("\":");
					list[k].Write(sb);
				}
				sb.Append('}');
				break;
			case Type.ARRAY:
				sb.Append('[');
				for (int k = 0; k < list.Count; k++)
				{
					if (k > 0)
						sb.Append(',');
					list[k].Write(sb);
				}
				sb.Append(']');
				break;
			default:
				sb.Append("null");
				break;
		}
	}

	static void SkipWhite(string s, ref int p)
	{
		while (p < s.Length && char.IsWhiteSpace(s[p]))
			p++;
	}

	// Reads a quoted string and returns its text between the quotes, escapes left as written.
	static string ReadString(string s, ref int p)
	{
		int start = ++p;
		while (p < s.Length && s[p] != '"')
			p += s[p] == '\\' ? 2 : 1;
		string raw = s.Substring(start, Math.Min(p, s.Length) - start);
		p++;
		return raw;
	}

	static void Parse(JSONObject o, string s, ref int p)
	{
		SkipWhite(s, ref p);
		if (p >= s.Length)
			return;
		char c = s[p];
		if (c == '"')
		{
			o.type = Type.STRING;
			o.str = ReadString(s, ref p);
		}
		else if (c == '{' || c == '[')
		{
			bool isObject = c == '{';
			char close = isObject ? '}' : ']';
			o.type = isObject ? Type.OBJECT : Type.ARRAY;
			o.list = new List<JSONObject>();
			if (isObject)
				o.keys = new List<string>();
			p++;
			SkipWhite(s, ref p);
			while (p < s.Length && s[p] != close)
			{
				if (isObject)
				{
					SkipWhite(s, ref p);
					o.keys.Add(ReadString(s, ref p));
					SkipWhite(s, ref p);
					p++; // ':'
				}
				JSONObject child = new JSONObject();
				Parse(child, s, ref p);
				o.list.Add(child);
				SkipWhite(s, ref p);
				if (p < s.Length && s[p] == ',')
				{
					p++;
					SkipWhite(s, ref p);
				}
			}
			p++;
		}
		else
		{
			int start = p;
			while (p < s.Length && ",]} \t\r\n".IndexOf(s[p]) < 0)
				p++;
			string tok = s.Substring(start, p - start);
			if (tok == "true" || tok == "false")
			{
				o.type = Type.BOOL;
				o.b = tok == "true";
			}
			else if (double.TryParse(tok, NumberStyles.Float, CultureInfo.InvariantCulture, out o.n))
			{
				o.type = Type.NUMBER;
				o.useInt = tok.IndexOfAny(new char[] { '.', 'e', 'E' }) < 0 && long.TryParse(tok, NumberStyles.Integer, CultureInfo.InvariantCulture, out o.i);
			}
			else
				o.type = Type.NULL;
		}
	}
}
