// Stand-in for the NGUI UI toolkit: NGUITools, the helpers that add children and find the root.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// A copy of the prefab under the parent, named as the prefab; it wakes under its parent.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		if (prefab == null) {
			return null;
		}
		// the copy is made inactive and placed first, so that its lifecycle (and the renderer's
		// lines) run once, where it belongs
		bool bActive = prefab.activeSelfValue;
		prefab.activeSelfValue = false;
		GameObject go = null;
		try {
			go = Object.Instantiate(prefab);
		} finally {
			prefab.activeSelfValue = bActive;
		}
		go.name = prefab.name;
		if (parent != null) {
			go.transform.setParentRaw(parent.transform);
		}
		go.activeSelfValue = bActive;
		Engine.refresh(go);
		return go;
	}

	/// <summary>
	/// An empty child of the parent.
	/// </summary>
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("GameObject");
		if (parent != null) {
			go.transform.SetParent(parent.transform);
		}
		return go;
	}

	/// <summary>
	/// The topmost parent.
	/// </summary>
	public static GameObject GetRoot(GameObject go)
	{
		if (go == null) {
			return null;
		}
		return go.transform.root.gameObject;
	}

	/// <summary>
	/// Nothing is drawn, so nothing to redraw.
	/// </summary>
	public static void SetDirty(Object obj)
	{
	}
}
