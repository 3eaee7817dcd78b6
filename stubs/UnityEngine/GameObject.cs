// Stand-in for the Unity engine: GameObject holds a Transform and components, and runs their
// lifecycle (Awake, OnEnable, OnDisable) as it becomes active or inactive in the hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool bAsset;			// a prefab's object: outside the scene, no lifecycle
		Transform tf;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false)
		{
			Engine.addToScene(this);
		}

		/// <summary>
		/// An object that is not in the scene yet (prefabs and clones being built).
		/// </summary>
		internal GameObject(string name, bool bAsset)
		{
			this.name = name;
			this.bAsset = bAsset;
			tf = new Transform();
			tf.go = this;
			components.Add(tf);
		}

		public Transform transform { get { return tf; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy {
			get {
				if (bDestroyed || bAsset || !activeSelfValue) {
					return false;
				}
				return tf.parent == null || tf.parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool bActive)
		{
			if (activeSelfValue == bActive) {
				return;
			}
			activeSelfValue = bActive;
			Engine.refresh(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type kType)
		{
			foreach (RequireComponent require in kType.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(require.m_Type0) == null) {
					AddComponent(require.m_Type0);
				}
			}
			Component comp = addComponentRaw(kType);
			Engine.refresh(this);
			return comp;
		}

		internal Component addComponentRaw(Type kType)
		{
			Component comp = (Component)Activator.CreateInstance(kType, true);
			comp.go = this;
			components.Add(comp);
			return comp;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type kType)
		{
			foreach (Component comp in components) {
				if (!comp.bDestroyed && kType.IsInstanceOfType(comp)) {
					return comp;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component comp in components) {
				if (!comp.bDestroyed && comp is T) {
					list.Add((T)(object)comp);
				}
			}
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			GetComponentsInChildren<T>(includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
		{
			result.Clear();
			collect(this, includeInactive, result);
		}

		static void collect<T>(GameObject go, bool includeInactive, List<T> result)
		{
			if (go.bDestroyed || (!includeInactive && !go.activeInHierarchy)) {
				return;
			}
			foreach (Component comp in go.components) {
				if (!comp.bDestroyed && comp is T) {
					result.Add((T)(object)comp);
				}
			}
			foreach (Transform tfChild in go.tf.children) {
				collect(tfChild.gameObject, includeInactive, result);
			}
		}

		/// <summary>
		/// An active object of the scene by name, or by a path such as "a/b".
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split(new char[] { '/' }, 2);
			foreach (GameObject go in Engine.sceneObjects()) {
				if (go.name != parts[0] || !go.activeInHierarchy) {
					continue;
				}
				if (parts.Length == 1) {
					return go;
				}
				Transform tfChild = go.transform.FindChild(parts[1]);
				if (tfChild != null && tfChild.gameObject.activeInHierarchy) {
					return tfChild.gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the named method, static ones included, on every component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool bFound = false;
			foreach (Component comp in components.ToArray()) {
				MethodInfo method = Engine.findMethod(comp.GetType(), methodName, value == null ? -1 : 1);
				if (method == null || comp.bDestroyed) {
					continue;
				}
				bFound = true;
				object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
				Engine.call(comp, method, args);
			}
			if (!bFound) {
				Debug.LogError(string.Format("SendMessage {0} has no receiver!", methodName));
			}
		}
	}
}
