// Stand-in for UnityEngine.MonoBehaviour, its coroutines and yield instructions, and Invoke by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Coroutine(this, routine);
			Engine.coroutines.Add(r);
			r.Step();
			return r;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine r in Engine.coroutines.Where(r => r.owner == this).ToArray()) r.Stop(); }

		/// <summary>
		/// This runs as a coroutine here, so StopAllCoroutines also cancels a pending Invoke. In
		/// Unity, StopAllCoroutines leaves Invoke calls alone.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(Later(methodName, time)); }

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Message(this, methodName);
		}

	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	/// <summary>A running coroutine: a stack of enumerators and what the top one waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waiting;
		float until;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop() { done = true; Engine.coroutines.Remove(this); }

		bool Waiting()
		{
			switch (waiting)
			{
				case WaitForSeconds _: return Time.time < until;
				case Coroutine c: return !c.done;
				case AsyncOperation a: return !a.isDone;
				default: return false;
			}
		}

		internal void Step()
		{
			if (done) return;
			if (!owner || !owner.gameObject.activeInHierarchy) { Stop(); return; }
			if (Waiting()) return;
			waiting = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
				if (!more) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested && !(y is Coroutine)) { stack.Push(nested); continue; }
				waiting = y;
				if (y is WaitForSeconds w) until = Time.time + w.seconds;
				return;
			}
			Stop();
		}
	}

	/// <summary>A scene load from LoadLevelAsync; held at 0.9 until allowSceneActivation.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool allowSceneActivation { get; set; } = true;
		public bool isDone { get; internal set; }
		/// <summary>
		/// This reads 0.9 from the start. In Unity, progress climbs towards 0.9 while the scene
		/// loads.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}
}
