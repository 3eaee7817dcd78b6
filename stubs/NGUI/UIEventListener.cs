// Stand-in for the NGUI UI toolkit: UIEventListener, the per-object delegates that taps call. The
// host (or a test) simulates a tap by calling them: UIEventListener.Get(go).onClick(go), and
// onPress(go, true) then onPress(go, false) for a press and release.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	/// <summary>
	/// The object's listener, added when it has none.
	/// </summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) {
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}
}
