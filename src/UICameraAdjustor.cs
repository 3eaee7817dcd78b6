/*
 * Enlarges the UICamera's orthographic size when the screen aspect is narrower than the standard
 * one; the screen size is read only once, in Awake.
 */
using UnityEngine;

/// <summary>
/// 调整摄像机的界面大小
/// </summary>
[RequireComponent(typeof(UICamera))]
public class UICameraAdjustor : MonoBehaviour {
	public float	standard_width = 1280f;					// 屏幕基准分辨率 宽
	public float 	standard_height = 720f;					// 屏幕基准分辨率 高
	
	private float	device_width;
	private float	device_height;
	
	
	void Awake() {
		device_width = Screen.width;
    	device_height = Screen.height;
		
		SetCameraSize();
	}
	
	private void SetCameraSize()
    {
        float newsize = 0;
        float standardScale = standard_width / standard_height;
        float screenScale = device_width / device_height;
        // Example: a 1280x720 standard gives 1.778 and a 4:3 screen gives 1.333, so the size
        // becomes 1.333. Wider or equal screens leave the size as it is.
        if (screenScale < standardScale) {
            newsize = standardScale / screenScale;
            camera.orthographicSize = newsize;
        }
    }
}
