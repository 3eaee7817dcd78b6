// Stand-in for the NGUI UI toolkit: the controls (UIButton, UIInput, UIToggle, UIProgressBar,
// UISlider, UIScrollBar) and the containers (UIScrollView, UIGrid, UITable, UICamera). Taps come
// through UIEventListener; a control's value set in code notifies its onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIRect
{
	[SerializeField] bool mIsEnabled = true;

	protected override int priority { get { return 4; } }

	public bool isEnabled {
		get { return mIsEnabled; }
		set {
			if (mIsEnabled == value) {
				return;
			}
			mIsEnabled = value;
			if (isShown) {
				show(string.Format("button {0} {1}", name, value ? "enabled" : "disabled"));
			}
		}
	}

	protected override string showLine() { return "show " + contentLine(); }
	protected override string hideLine() { return "hide button " + name; }
	protected override string contentLine() { return "button " + name + (mIsEnabled ? string.Empty : " (disabled)"); }
}

public class UIInput : UIRect
{
	[SerializeField] string mValue = string.Empty;
	public List<EventDelegate> onFinishedInput = new List<EventDelegate>();

	protected override int priority { get { return 3; } }

	public string value {
		get { return mValue; }
		set {
			string strValue = value == null ? string.Empty : value;
			if (strValue == mValue) {
				return;
			}
			mValue = strValue;
			if (isShown) {
				show(contentLine());
			}
		}
	}

	protected override string showLine() { return "show " + contentLine(); }
	protected override string contentLine() { return string.Format("input {0}: {1}", name, mValue); }
}

public class UIToggle : UIRect
{
	[SerializeField] bool mValue;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	protected override int priority { get { return 3; } }

	public bool value {
		get { return mValue; }
		set {
			if (mValue == value) {
				return;
			}
			mValue = value;
			if (isShown) {
				show(contentLine());
			}
			EventDelegate.Execute(onChange);
		}
	}

	protected override string showLine() { return "show " + contentLine(); }
	protected override string contentLine() { return string.Format("toggle {0} {1}", name, mValue ? "on" : "off"); }
}

/// <summary>
/// A value from 0 to 1, written as a whole percentage when that changes.
/// </summary>
public class UIProgressBar : UIRect
{
	[SerializeField] float mValue;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	int nShownPercent = -1;

	protected override int priority { get { return 3; } }

	protected virtual bool bShowPercent { get { return true; } }

	public float value {
		get { return mValue; }
		set {
			float fValue = Mathf.Clamp01(value);
			if (fValue == mValue) {
				return;
			}
			mValue = fValue;
			if (isShown && bShowPercent && percent() != nShownPercent) {
				show(contentLine());
			}
			EventDelegate.Execute(onChange);
		}
	}

	int percent()
	{
		return Mathf.FloorToInt(mValue * 100f + 0.0001f);
	}

	protected override string showLine() { return bShowPercent ? "show " + contentLine() : "show " + name; }

	protected override string contentLine()
	{
		if (!bShowPercent) {
			return null;
		}
		nShownPercent = percent();
		return string.Format("{0} {1}%", name, nShownPercent);
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
	protected override bool bShowPercent { get { return false; } }
}

/// <summary>
/// Keeps where it was scrolled to: 0 the top, 1 the end.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	float fPos;

	public void scrollToPos(float fPercent)
	{
		fPos = Mathf.Clamp01(fPercent);
	}
}

/// <summary>
/// A container of items; the scripts only clear it.
/// </summary>
public class UIGrid : MonoBehaviour
{
}

public class UITable : UIGrid
{
}

/// <summary>
/// The camera's input: here taps come through UIEventListener, so it holds nothing.
/// </summary>
public class UICamera : MonoBehaviour
{
}
