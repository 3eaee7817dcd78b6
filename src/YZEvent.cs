using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Event hub on _Global: handlers are registered by event id, and pushed events are queued, from
/// any thread, and dispatched in Update on the main thread.
/// </summary>
public class YZEvent : MonoBehaviour
{
	private static Dictionary<int, List<Delegate>>	dictHandler = new Dictionary<int, List<Delegate>>();	// 事件处理列表
	private static Queue<KeyValuePair<int, object[]>>	queueEvent = new Queue<KeyValuePair<int, object[]>>();	// 待分发事件
	private static object	eventLock = new object();

	/// <summary>
	/// Drops the events still queued; the registered handlers stay.
	/// </summary>
	public void init()
	{
		lock (eventLock) {
			queueEvent.Clear();
		}
	}

	/// <summary>
	/// 注册事件; the same handler is added once.
	/// </summary>
	public static void regEvent<T>(int nEventID, T handler) where T : class
	{
		Delegate func = handler as Delegate;
		if (func == null) {
			return;
		}
		lock (eventLock) {
			List<Delegate> list = null;
			if (!dictHandler.TryGetValue(nEventID, out list)) {
				list = new List<Delegate>();
				dictHandler.Add(nEventID, list);
			}
			if (!list.Contains(func)) {
				list.Add(func);
			}
		}
	}

	/// <summary>
	/// 注销事件
	/// </summary>
	public static void unregEvent<T>(int nEventID, T handler) where T : class
	{
		Delegate func = handler as Delegate;
		lock (eventLock) {
			List<Delegate> list = null;
			if (func != null && dictHandler.TryGetValue(nEventID, out list)) {
				list.Remove(func);
			}
		}
	}

	public static void pushEvent(int nEventID)
	{
		queue(nEventID, new object[0]);
	}

	public static void pushEvent<T1>(int nEventID, T1 arg1)
	{
		queue(nEventID, new object[] { arg1 });
	}

	public static void pushEvent<T1, T2>(int nEventID, T1 arg1, T2 arg2)
	{
		queue(nEventID, new object[] { arg1, arg2 });
	}

	static void queue(int nEventID, object[] args)
	{
		lock (eventLock) {
			queueEvent.Enqueue(new KeyValuePair<int, object[]>(nEventID, args));
		}
	}

	void Update()
	{
		// Only what was queued before this frame's dispatch began is handled now.
		int nCount = 0;
		lock (eventLock) {
			nCount = queueEvent.Count;
		}
		for (int i = 0; i < nCount; i++) {
			KeyValuePair<int, object[]> kEvent;
			List<Delegate> list = null;
			lock (eventLock) {
				if (queueEvent.Count == 0) {
					break;
				}
				kEvent = queueEvent.Dequeue();
				if (dictHandler.ContainsKey(kEvent.Key)) {
					list = new List<Delegate>(dictHandler[kEvent.Key]);
				}
			}
			if (list != null) {
				dispatch(list, kEvent.Value);
			}
		}
	}

	static void dispatch(List<Delegate> list, object[] args)
	{
		for (int i = 0; i < list.Count; i++) {
			if (!isFit(list[i], args)) {
				continue;
			}
			try {
				list[i].DynamicInvoke(args);
			} catch (System.Reflection.TargetInvocationException e) {
				YZDebug.LogError("event handler error!" + e.InnerException);
			}
		}
	}

	/// <summary>
	/// A handler fits when it takes as many parameters as were pushed, each of a fitting type.
	/// </summary>
	static bool isFit(Delegate func, object[] args)
	{
		System.Reflection.ParameterInfo[] infos = func.Method.GetParameters();
		if (infos.Length != args.Length) {
			return false;
		}
		for (int i = 0; i < args.Length; i++) {
			Type kType = infos[i].ParameterType;
			if (args[i] == null ? kType.IsValueType : !kType.IsInstanceOfType(args[i])) {
				return false;
			}
		}
		return true;
	}
}
