// Stand-in for the Unity engine: Component, Transform and Behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool bAwake;
		internal bool bOnEnabled;		// OnEnable called and OnDisable not yet
		internal bool bStarted;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }

		public override string name {
			get { return go == null ? base.name : go.name; }
			set { if (go != null) go.name = value; }
		}

		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type kType) { return go.GetComponent(kType); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { go.GetComponentsInChildren<T>(includeInactive, result); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform tfParent;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// This is a plain field that localEulerAngles shares, while in Unity eulerAngles is the
		/// world rotation and differs from the local one under a rotated parent.
		/// </summary>
		public Vector3 eulerAngles;

		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		public Transform parent {
			get { return tfParent; }
			set { SetParent(value); }
		}

		public int childCount { get { return children.Count; } }

		public Transform root { get { return tfParent == null ? this : tfParent.root; } }

		public void SetParent(Transform tfNew)
		{
			SetParent(tfNew, true);
		}

		/// <summary>
		/// worldPositionStays is ignored and localPosition never changes, while Unity with true
		/// adjusts the local position so that the world position stays the same.
		/// </summary>
		public void SetParent(Transform tfNew, bool worldPositionStays)
		{
			if (tfNew == tfParent) {
				return;
			}
			setParentRaw(tfNew);
			Engine.refresh(go);
		}

		internal void setParentRaw(Transform tfNew)
		{
			if (tfParent != null) {
				tfParent.children.Remove(this);
			}
			tfParent = tfNew;
			if (tfNew != null) {
				tfNew.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void DetachChildren()
		{
			foreach (Transform tfChild in children.ToArray()) {
				tfChild.setParentRaw(null);
				Engine.refresh(tfChild.go);
			}
		}

		/// <summary>
		/// A child by name, or a descendant by a path such as "a/b"; inactive ones included.
		/// </summary>
		public Transform FindChild(string name)
		{
			Transform tfCurrent = this;
			foreach (string strPart in name.Split('/')) {
				Transform tfFound = null;
				foreach (Transform tfChild in tfCurrent.children) {
					if (!tfChild.bDestroyed && tfChild.name == strPart) {
						tfFound = tfChild;
						break;
					}
				}
				if (tfFound == null) {
					return null;
				}
				tfCurrent = tfFound;
			}
			return tfCurrent;
		}

	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) {
					return;
				}
				enabledValue = value;
				if (go != null) {
					Engine.refresh(go);
				}
			}
		}

		public bool isActiveAndEnabled { get { return enabledValue && go != null && go.activeInHierarchy; } }
	}
}
