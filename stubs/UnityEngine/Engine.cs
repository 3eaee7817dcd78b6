// Stand-in for the Unity engine: the player loop. For the host and the tests only: runFrame runs
// one frame, sendFocus sends OnApplicationFocus, loadEmptyScene unloads the scene as a scene
// change does, and show writes a line of what the screen shows (the renderer's stand-in).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> listScene = new List<GameObject>();
		static List<Coroutine> listCoroutine = new List<Coroutine>();
		static List<InvokeItem> listInvoke = new List<InvokeItem>();
		static List<Object> listDestroy = new List<Object>();
		static Queue<Action> queueMain = new Queue<Action>();
		static Dictionary<string, MethodInfo> dictMethod = new Dictionary<string, MethodInfo>();
		static int nFrame;

		/// <summary>
		/// Where shown lines go; the console unless the host sets another.
		/// </summary>
		public static Action<string> onShow = Console.WriteLine;
		/// <summary>
		/// Every line shown, for the tests.
		/// </summary>
		public static List<string> listShown = new List<string>();

		class InvokeItem
		{
			public MonoBehaviour mb;
			public string strMethod;
			public float fTime;
		}

		public static void show(string strLine)
		{
			lock (listShown) {
				listShown.Add(strLine);
			}
			if (onShow != null) {
				onShow(strLine);
			}
		}

		/// <summary>
		/// Runs on the main thread at the start of the next frame.
		/// </summary>
		public static void runOnMainThread(Action action)
		{
			lock (queueMain) {
				queueMain.Enqueue(action);
			}
		}

		/// <summary>
		/// Unlike Unity's player loop, a frame here has no FixedUpdate step and calls OnGUI once,
		/// while Unity calls OnGUI several times a frame, once for each GUI event such as layout
		/// and repaint.
		/// </summary>
		public static void runFrame(float fDelta)
		{
			nFrame++;
			Time.frameCount = nFrame;
			Time.deltaTime = fDelta;
			Time.time += fDelta;

			while (true) {
				Action action = null;
				lock (queueMain) {
					if (queueMain.Count == 0) {
						break;
					}
					action = queueMain.Dequeue();
				}
				try {
					action();
				} catch (Exception e) {
					Debug.LogError(e.ToString());
				}
			}

			foreach (MonoBehaviour mb in liveBehaviours()) {
				if (mb.bOnEnabled && !mb.bStarted && !mb.bDestroyed) {
					mb.bStarted = true;
					callMessage(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in liveBehaviours()) {
				if (mb.bOnEnabled && mb.bStarted && !mb.bDestroyed) {
					callMessage(mb, "Update");
				}
			}
			runInvokes();
			stepCoroutines(false);
			foreach (MonoBehaviour mb in liveBehaviours()) {
				if (mb.bOnEnabled && mb.bStarted && !mb.bDestroyed) {
					callMessage(mb, "LateUpdate");
				}
			}
			foreach (MonoBehaviour mb in liveBehaviours()) {
				if (mb.bOnEnabled && mb.bStarted && !mb.bDestroyed) {
					callMessage(mb, "OnGUI");
				}
			}
			stepCoroutines(true);

			// Objects passed to Destroy are destroyed only here, after OnGUI and the end-of-frame
			// coroutines, while Unity destroys them right after the Update loop in which Destroy
			// was called, before rendering.
			List<Object> list = new List<Object>(listDestroy);
			listDestroy.Clear();
			foreach (Object obj in list) {
				destroyNow(obj);
			}
		}

		public static void sendFocus(bool bFocus)
		{
			foreach (MonoBehaviour mb in liveBehaviours()) {
				if (!mb.bOnEnabled || mb.bDestroyed) {
					continue;
				}
				MethodInfo method = findMessage(mb.GetType(), "OnApplicationFocus", 1);
				if (method != null) {
					call(mb, method, new object[] { bFocus });
				}
			}
		}

		/// <summary>
		/// Destroys every object that was not kept with DontDestroyOnLoad.
		/// </summary>
		public static void loadEmptyScene()
		{
			foreach (GameObject go in sceneObjects()) {
				if (go.transform.parent == null && !go.bKeep) {
					destroyNow(go);
				}
			}
			listDestroy.Clear();
		}

		internal static List<GameObject> sceneObjects()
		{
			return new List<GameObject>(listScene);
		}

		static List<MonoBehaviour> liveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in listScene.ToArray()) {
				foreach (Component comp in go.components.ToArray()) {
					if (comp is MonoBehaviour && !comp.bDestroyed) {
						list.Add((MonoBehaviour)comp);
					}
				}
			}
			return list;
		}

		internal static void addToScene(GameObject go)
		{
			go.bAsset = false;
			if (!listScene.Contains(go)) {
				listScene.Add(go);
			}
			foreach (Transform tfChild in go.transform.children) {
				addToScene(tfChild.gameObject);
			}
		}

		/// <summary>
		/// Brings the lifecycle of go and its children up to date: Awake and OnEnable for what
		/// became active, OnDisable for what did not stay so.
		/// </summary>
		internal static void refresh(GameObject go)
		{
			if ((object)go == null || go.bAsset || go.bDestroyed) {
				return;
			}
			foreach (Component comp in go.components.ToArray()) {
				Behaviour behaviour = comp as Behaviour;
				if (behaviour == null || comp.bDestroyed) {
					continue;
				}
				if (go.activeInHierarchy && !comp.bAwake) {
					comp.bAwake = true;
					callMessage(comp, "Awake");
				}
				bool bWant = go.activeInHierarchy && behaviour.enabledValue && !comp.bDestroyed;
				if (bWant && !comp.bOnEnabled) {
					comp.bOnEnabled = true;
					callMessage(comp, "OnEnable");
				} else if (!bWant && comp.bOnEnabled) {
					comp.bOnEnabled = false;
					callMessage(comp, "OnDisable");
				}
				if (!go.activeInHierarchy && comp is MonoBehaviour) {
					stopCoroutines((MonoBehaviour)comp, (co) => true);
				}
			}
			foreach (Transform tfChild in go.transform.children.ToArray()) {
				refresh(tfChild.gameObject);
			}
		}

		internal static void destroyLater(Object obj)
		{
			if ((object)obj != null && !listDestroy.Contains(obj)) {
				listDestroy.Add(obj);
			}
		}

		internal static void destroyNow(Object obj)
		{
			if ((object)obj == null || obj.bDestroyed) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform tfChild in go.transform.children.ToArray()) {
					destroyNow(tfChild.gameObject);
				}
				foreach (Component comp in go.components.ToArray()) {
					destroyComponent(comp);
				}
				go.bDestroyed = true;
				go.transform.setParentRaw(null);
				listScene.Remove(go);
				return;
			}
			Component component = obj as Component;
			if (component != null && !(component is Transform)) {
				destroyComponent(component);
				component.go.components.Remove(component);
				return;
			}
			obj.bDestroyed = true;
		}

		static void destroyComponent(Component comp)
		{
			if (comp.bDestroyed) {
				return;
			}
			if (comp.bOnEnabled) {
				comp.bOnEnabled = false;
				callMessage(comp, "OnDisable");
			}
			if (comp.bAwake) {
				callMessage(comp, "OnDestroy");
			}
			comp.bDestroyed = true;
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null) {
				stopCoroutines(mb, (co) => true);
				cancelInvoke(mb, null);
			}
		}

		//--------------------------------------------------------------
		// coroutines
		//--------------------------------------------------------------
		internal static void startCoroutine(Coroutine co)
		{
			listCoroutine.Add(co);
			step(co);
		}

		internal static void stopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in listCoroutine.ToArray()) {
				if (co.owner == mb && match(co)) {
					co.bDone = true;
					listCoroutine.Remove(co);
				}
			}
		}

		static void step(Coroutine co)
		{
			bool bMore = false;
			try {
				bMore = co.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e.ToString());
			}
			if (!bMore) {
				co.bDone = true;
				listCoroutine.Remove(co);
				return;
			}
			object current = co.routine.Current;
			if (current is IEnumerator) {
				Coroutine coInner = new Coroutine(co.owner, (IEnumerator)current, null);
				current = coInner;
				startCoroutine(coInner);
			}
			co.waitFor = current;
			co.nResumeFrame = nFrame + 1;
			if (current is WaitForSeconds) {
				co.fResumeTime = Time.time + ((WaitForSeconds)current).fSeconds;
			}
		}

		static bool isReady(Coroutine co, bool bEndOfFrame)
		{
			object wait = co.waitFor;
			if (wait is WaitForEndOfFrame) {
				return bEndOfFrame;
			}
			if (bEndOfFrame || nFrame < co.nResumeFrame) {
				return false;
			}
			if (wait is WaitForSeconds) {
				return Time.time >= co.fResumeTime;
			}
			if (wait is WWW) {
				return ((WWW)wait).isDone;
			}
			if (wait is Coroutine) {
				return ((Coroutine)wait).bDone;
			}
			return true;
		}

		static void stepCoroutines(bool bEndOfFrame)
		{
			foreach (Coroutine co in listCoroutine.ToArray()) {
				if (!co.bDone && listCoroutine.Contains(co) && isReady(co, bEndOfFrame)) {
					step(co);
				}
			}
		}

		//--------------------------------------------------------------
		// invoke
		//--------------------------------------------------------------
		internal static void invoke(MonoBehaviour mb, string strMethod, float fDelay)
		{
			InvokeItem item = new InvokeItem();
			item.mb = mb;
			item.strMethod = strMethod;
			item.fTime = Time.time + fDelay;
			listInvoke.Add(item);
		}

		internal static void cancelInvoke(MonoBehaviour mb, string strMethod)
		{
			listInvoke.RemoveAll((item) => item.mb == (object)mb && (strMethod == null || item.strMethod == strMethod));
		}

		static void runInvokes()
		{
			foreach (InvokeItem item in listInvoke.ToArray()) {
				if (item.fTime > Time.time || !listInvoke.Contains(item)) {
					continue;
				}
				listInvoke.Remove(item);
				if (item.mb.bDestroyed) {
					continue;
				}
				MethodInfo method = findMessage(item.mb.GetType(), item.strMethod, 0);
				if (method != null) {
					call(item.mb, method, null);
				}
			}
		}

		//--------------------------------------------------------------
		// messages
		//--------------------------------------------------------------
		static void callMessage(Component comp, string strMessage)
		{
			MethodInfo method = findMessage(comp.GetType(), strMessage, 0);
			if (method != null) {
				call(comp, method, null);
			}
		}

		internal static void call(object target, MethodInfo method, object[] args)
		{
			try {
				method.Invoke(method.IsStatic ? null : target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.ToString());
			}
		}

		/// <summary>
		/// A method of that name taking nArgs parameters, in the type or its bases.
		/// </summary>
		static MethodInfo findMessage(Type kType, string strName, int nArgs)
		{
			string strKey = kType.FullName + "." + strName + "/" + nArgs;
			lock (dictMethod) {
				MethodInfo method = null;
				if (dictMethod.TryGetValue(strKey, out method)) {
					return method;
				}
				for (Type t = kType; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == strName && m.GetParameters().Length == nArgs && !m.IsGenericMethodDefinition) {
							method = m;
							break;
						}
					}
				}
				dictMethod[strKey] = method;
				return method;
			}
		}

		/// <summary>
		/// A method by name for SendMessage, StartCoroutine and Invoke: one argument when a value is
		/// given, else none, else one.
		/// </summary>
		internal static MethodInfo findMethod(Type kType, string strName, int nArgs)
		{
			if (nArgs == 1) {
				return findMessage(kType, strName, 1);
			}
			return findMessage(kType, strName, 0) ?? findMessage(kType, strName, 1);
		}
	}
}
