// Stand-in for UnityEngine: WWW without a network; each request ends on a later frame with no data.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, System.IDisposable
	{
		readonly int frame;

		public WWW(string url) { this.url = url; frame = Time.frameCount; }

		public string url { get; private set; }
		public bool isDone { get { return Time.frameCount > frame; } }
		public byte[] bytes { get { return new byte[0]; } }
		public override bool keepWaiting { get { return !isDone; } }
		public void Dispose() { }
	}
}
