/*
 * Turns off this object's UIWidget on the first Update after Awake, and again on the first Update
 * after reset, which turns it back on and marks the object dirty for NGUI.
 */
using UnityEngine;

public class GridAid : MonoBehaviour {
	private UIWidget	uiWidget = null;
	private bool		bDisableWidget = false;
	
	void Awake() {
		uiWidget = this.transform.GetComponent<UIWidget>();
	}
	
	void Update() {
		if(!bDisableWidget) {
			if(uiWidget != null) {
				uiWidget.enabled = false;
			}
			bDisableWidget = true;
		}
	}
	
	public void reset() {
		if(uiWidget != null) {
			uiWidget.enabled = true;
		}
		bDisableWidget = false;
		NGUITools.SetDirty(this.gameObject);
	}
}
