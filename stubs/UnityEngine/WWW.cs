// Stand-in for UnityEngine: WWW without a network; each request ends on a later frame with the error "offline".
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, System.IDisposable
	{
		readonly int frame;

		public WWW(string url) { this.url = url; frame = Time.frameCount; }
		public WWW(string url, WWWForm form) : this(url) { }
		public WWW(string url, byte[] postData) : this(url) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url) { }

		public string url { get; private set; }
		public bool isDone { get { return Time.frameCount > frame; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? "offline" : null; } }
		public string text { get { return ""; } }
		public byte[] bytes { get { return new byte[0]; } }
		public Texture2D texture { get { return new Texture2D(2, 2); } }
		public Dictionary<string, string> responseHeaders { get { return new Dictionary<string, string>(); } }
		public override bool keepWaiting { get { return !isDone; } }
		public void Dispose() { }

		public static string EscapeURL(string s) { return System.Uri.EscapeDataString(s); }
		public static string UnEscapeURL(string s) { return System.Uri.UnescapeDataString(s); }
	}

	public class WWWForm
	{
		readonly StringBuilder sb = new StringBuilder();
		public void AddField(string fieldName, string value) { if (sb.Length > 0) sb.Append('&'); sb.Append(fieldName).Append('=').Append(value); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { }
		public byte[] data { get { return Encoding.UTF8.GetBytes(sb.ToString()); } }
		public Dictionary<string, string> headers { get { return new Dictionary<string, string>(); } }
	}
}
