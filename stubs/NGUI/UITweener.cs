// Stand-in for the NGUI UI toolkit: tweens. Play runs the tween from 0 to 1 over its duration in
// Update; at the end it disables itself and calls its onFinished once.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float fFactor;

	/// <summary>
	/// Applies the point fFactor (0 to 1) of the way from start to end.
	/// </summary>
	protected abstract void onSample(float fFactor);

	void Update()
	{
		fFactor = duration > 0f ? fFactor + Time.deltaTime / duration : 1f;
		if (fFactor < 1f) {
			onSample(fFactor);
			return;
		}
		fFactor = 1f;
		onSample(1f);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	public void ResetToBeginning()
	{
		fFactor = 0f;
		onSample(0f);
	}

	public void Play()
	{
		if (fFactor >= 1f) {
			fFactor = 0f;
		}
		enabled = true;
	}

	public void SetOnFinished(EventDelegate.Callback callback)
	{
		EventDelegate.Set(onFinished, callback);
	}
}

/// <summary>
/// The alpha of the object's widget, else of its panel.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void onSample(float fFactor)
	{
		float fAlpha = Mathf.Lerp(from, to, fFactor);
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) {
			widget.alpha = fAlpha;
		}
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) {
			panel.alpha = fAlpha;
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void onSample(float fFactor)
	{
		transform.localPosition = Vector3.Lerp(from, to, fFactor);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void onSample(float fFactor)
	{
		transform.localEulerAngles = Vector3.Lerp(from, to, fFactor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void onSample(float fFactor)
	{
		transform.localScale = Vector3.Lerp(from, to, fFactor);
	}
}
