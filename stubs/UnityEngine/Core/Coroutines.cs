// Stand-in for Unity's yield instructions: Coroutine, WaitForSeconds, WaitForFixedUpdate, WWW (no network), AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Only 0 or 1 here; Unity reports fractional progress while a load runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	// no network: every request ends at once with an error
	public class WWW : IDisposable
	{
		public string url;
		public WWW(string url) { this.url = url; }
		public WWW(string url, byte[] postData) { this.url = url; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get { return "Could not resolve host: no network"; } }
		public string text { get { return ""; } }
		public void Dispose() { }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator root;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int lastFrame = -1;
		object waitOn;
		float until;

		internal void Stop() { done = true; owner.routines.Remove(this); }

		// runs the routine until its next wait; fixedStep is true in the fixed-update phase
		internal void Step(bool fixedStep)
		{
			if (done || (lastFrame == Time.frameCount && !fixedStep)) return;
			if (waitOn is WaitForFixedUpdate && !fixedStep) return;
			if (waitOn is WaitForSeconds && Time.time < until) return;
			if (waitOn is Coroutine c && !c.done) return;
			if (waitOn is AsyncOperation a && !a.isDone) return;
			if (fixedStep && !(waitOn is WaitForFixedUpdate)) return;
			lastFrame = Time.frameCount;
			waitOn = null;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; stack.Clear(); }
				if (owner.destroyed && !done) { Stop(); return; }
				if (done) return;
				if (!more)
				{
					if (stack.Count > 0) stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator nested) { stack.Push(nested); continue; }
				if (cur is WaitForSeconds w) until = Time.time + w.seconds;
				waitOn = cur;
				if (cur is Coroutine cc && cc.done) continue;
				if (cur is WWW) continue;
				return;
			}
		}
	}
}
