// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions, run by EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwoken;
		internal bool m_bStarted;
		internal bool m_bEnableCalled;

		// A MonoBehaviour made with new is a plain object: no engine context is needed.
		public MonoBehaviour() { }

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = EngineLoop.CallCallback(this, methodName) as IEnumerator;
			return routine != null ? EngineLoop.StartCoroutine(this, routine) : null;
		}

		public void StopAllCoroutines() { EngineLoop.StopCoroutines(this); }
	}

	// A running coroutine: a stack of iterators (a yielded IEnumerator runs nested) and what it waits for.
	public sealed class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_wait;
		internal float m_fWaitUntil;
		internal int m_nStepFrame = -1;
		internal bool m_bDone;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds
	{
		internal float m_fSeconds;
		public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame
	{
	}

	// A scene load started by Application.LoadLevelAsync; done once the level is loaded.
	public class AsyncOperation
	{
		internal bool m_bDone;
		public bool isDone { get { return m_bDone; } }
	}
}
