/*
 * Stretches this transform along x or y by the ratio of screen aspect to design aspect, once in
 * Awake and again on each call to adjustWidgetSize.
 */
using UnityEngine;

/// <summary>
/// 设置界面大小比例
/// </summary>
public class YZAnchors : MonoBehaviour {
	public float 	standard_width = 1280f;					// 游戏设计分辨率 宽
	public float 	standard_height = 720f;					// 游戏设计分辨率 高
	// Use this for initialization
	void Awake () {
		adjustWidgetSize();
	}
	
	public void adjustWidgetSize() {
		float nScreenWidth = Screen.width;
		float nScreenHeight = Screen.height;
		float nStandardScale = standard_width / standard_height;
		float nPhoneScale = nScreenWidth / nScreenHeight;
		float newSize = 0;
		// With a 1280x720 design (1.778), a 2:1 screen scales x to 1.125 and a 4:3 screen scales y
		// to 1.333. Equal aspects take the else branch with a scale of 1.
		if(nPhoneScale > nStandardScale) {
			newSize = nPhoneScale / nStandardScale;
			transform.localScale = new Vector3(newSize, 1, 1);
		} else {
			newSize = nStandardScale / nPhoneScale;
			transform.localScale = new Vector3(1, newSize, 1);
		}
	}
}
