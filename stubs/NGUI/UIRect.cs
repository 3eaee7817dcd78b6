// Stand-in for the NGUI UI toolkit and the renderer: UIRect is the base of what the screen shows
// (panels, widgets, buttons, inputs, toggles, bars). It writes a line through Engine.show when an
// object carrying one becomes shown or hidden in the hierarchy; the lines of what lies inside a
// shown or hidden object are folded into that object's line.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	bool bShown;			// OnEnable seen, OnDisable not yet
	bool bCompOff;			// the last OnDisable came from enabled = false
	int nCoverFrame = -1;	// the next change is part of an ancestor's line, in that frame

	/// <summary>
	/// Which component of an object speaks for it: the highest.
	/// </summary>
	protected virtual int priority { get { return 1; } }

	/// <summary>
	/// The line for this object shown alone; null for none.
	/// </summary>
	protected virtual string showLine() { return "show " + name; }

	protected virtual string hideLine() { return "hide " + name; }

	/// <summary>
	/// The line for this object shown inside a shown parent; null for none.
	/// </summary>
	protected virtual string contentLine() { return null; }

	protected virtual void onShown() { }

	protected bool isShown { get { return go != null && go.activeInHierarchy && !bDestroyed; } }

	protected static void show(string strLine)
	{
		if (strLine != null) {
			Engine.show("[ui] " + strLine.Replace("\n", "\\n"));
		}
	}

	static UIRect primaryOf(GameObject go)
	{
		UIRect best = null;
		foreach (UIRect rect in go.GetComponents<UIRect>()) {
			if (rect.enabledValue && (best == null || rect.priority > best.priority)) {
				best = rect;
			}
		}
		return best;
	}

	void OnEnable()
	{
		bShown = true;
		if (bCompOff) {
			bCompOff = false;
			return;
		}
		if (primaryOf(go) != this) {
			return;
		}
		if (nCoverFrame == Time.frameCount) {
			nCoverFrame = -1;
			onShown();
			return;
		}
		nCoverFrame = -1;
		show(showLine());
		onShown();
		// what lies inside shows with it
		foreach (Transform tf in go.GetComponentsInChildren<Transform>(false)) {
			if (tf == transform) {
				continue;
			}
			UIRect rect = primaryOf(tf.gameObject);
			if (rect != null && !rect.bShown) {
				rect.nCoverFrame = Time.frameCount;
				show(rect.contentLine());
			}
		}
	}

	void OnDisable()
	{
		bShown = false;
		if (!enabledValue) {
			// a component switched off (frames, mask refresh): not an object hidden
			bCompOff = true;
			return;
		}
		if (primaryOf(go) != this) {
			return;
		}
		if (nCoverFrame == Time.frameCount) {
			nCoverFrame = -1;
			return;
		}
		nCoverFrame = -1;
		if (go.activeInHierarchy) {
			// destroyed: an inner object goes with its shown parent
			for (Transform tf = transform.parent; tf != null; tf = tf.parent) {
				UIRect rect = primaryOf(tf.gameObject);
				if (rect != null && rect.bShown) {
					return;
				}
			}
		} else {
			List<Transform> list = new List<Transform>();
			collect(transform, list);
			foreach (Transform tf in list) {
				UIRect rect = primaryOf(tf.gameObject);
				if (rect != null && rect.bShown) {
					rect.nCoverFrame = Time.frameCount;
				}
			}
		}
		show(hideLine());
	}

	static void collect(Transform tfRoot, List<Transform> list)
	{
		foreach (Transform tf in tfRoot.children) {
			list.Add(tf);
			collect(tf, list);
		}
	}
}
