// Stand-in for the Unity engine: MonoBehaviour with coroutines and Invoke, and the yield
// instructions a coroutine may wait on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return startRoutine(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = Engine.findMethod(GetType(), methodName, value == null ? -1 : 1);
			if (method == null) {
				Debug.LogError(string.Format("Coroutine '{0}' couldn't be started!", methodName));
				return null;
			}
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine = (IEnumerator)method.Invoke(method.IsStatic ? null : this, args);
			return startRoutine(routine, methodName);
		}

		Coroutine startRoutine(IEnumerator routine, string strName)
		{
			if (routine == null) {
				return null;
			}
			if (go == null || !go.activeInHierarchy) {
				Debug.LogError(string.Format("Coroutine couldn't be started because the the game object '{0}' is inactive!", name));
				return null;
			}
			Coroutine co = new Coroutine(this, routine, strName);
			Engine.startCoroutine(co);
			return co;
		}

		public void StopCoroutine(string methodName)
		{
			Engine.stopCoroutines(this, (co) => co.strName == methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.stopCoroutines(this, (co) => true);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.cancelInvoke(this, methodName);
		}

		public void CancelInvoke()
		{
			Engine.cancelInvoke(this, null);
		}
	}

	public class YieldInstruction { }

	/// <summary>
	/// A running coroutine; yielding it waits until it ends.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string strName;
		internal object waitFor;		// what the coroutine waits on
		internal float fResumeTime;
		internal int nResumeFrame;
		internal bool bDone;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string strName)
		{
			this.owner = owner;
			this.routine = routine;
			this.strName = strName;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
