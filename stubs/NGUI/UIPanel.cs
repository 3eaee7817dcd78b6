// Stand-in for the NGUI UI toolkit: UIPanel, the layer that widgets draw in, ordered by depth.
// Shown or hidden, it is one line, with the texts of what it holds.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] int mDepth;
	[SerializeField] float mAlpha = 1f;

	protected override int priority { get { return 5; } }

	public int depth {
		get { return mDepth; }
		set { mDepth = value; }
	}

	public float alpha {
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}
