// Stand-in for the NGUI UI toolkit: widgets (UIWidget, UILabel, UISprite, UITexture) and
// NGUIText's alignment. Sizes are kept, not drawn; the renderer's stand-in writes what changes.
using UnityEngine;

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public class UIWidget : UIRect
{
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;
	[SerializeField] protected Color mColor = Color.white;

	public int width {
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height {
		get { return mHeight; }
		set { mHeight = value; }
	}

	public int depth {
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Color color {
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha {
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	/// <summary>
	/// Takes the size of the content (text, texture); a plain widget keeps its own.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
	}
}

/// <summary>
/// Text; its size is estimated from the characters (a wide one a font size, a narrow one half).
/// </summary>
public class UILabel : UIWidget
{
	[SerializeField] string mText = string.Empty;
	[SerializeField] int mFontSize = 24;
	[SerializeField] int mMaxWidth;				// wraps at this width; 0 none
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;

	protected override int priority { get { return 2; } }

	public string text {
		get { return mText; }
		set {
			string strText = value == null ? string.Empty : value;
			if (strText == mText) {
				return;
			}
			mText = strText;
			if (isShown) {
				show(string.Format("{0}: {1}", name, mText));
			}
		}
	}

	public NGUIText.Alignment alignment {
		get { return mAlignment; }
		set { mAlignment = value; }
	}

	public override void MakePixelPerfect()
	{
		int nLines = 0;
		float fWidest = 0f;
		foreach (string strLine in mText.Split('\n')) {
			float fWidth = 0f;
			foreach (char c in strLine) {
				fWidth += c < 0x2E80 ? mFontSize * 0.5f : mFontSize;
			}
			int nWrap = 1;
			if (mMaxWidth > 0 && fWidth > mMaxWidth) {
				nWrap = (int)System.Math.Ceiling(fWidth / mMaxWidth);
				fWidth = mMaxWidth;
			}
			nLines += nWrap;
			fWidest = Mathf.Max(fWidest, fWidth);
		}
		mWidth = System.Math.Max(2, (int)System.Math.Ceiling(fWidest));
		mHeight = nLines * mFontSize;
	}

	protected override string showLine()
	{
		return string.IsNullOrEmpty(mText) ? null : contentLine();
	}

	protected override string hideLine()
	{
		return string.IsNullOrEmpty(mText) ? null : "hide " + name;
	}

	protected override string contentLine()
	{
		return string.IsNullOrEmpty(mText) ? null : string.Format("{0}: {1}", name, mText);
	}
}

/// <summary>
/// An image from an atlas: only the sprite's name is kept.
/// </summary>
public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = string.Empty;

	public string spriteName {
		get { return mSpriteName; }
		set {
			string strName = value == null ? string.Empty : value;
			if (strName == mSpriteName) {
				return;
			}
			mSpriteName = strName;
			if (isShown) {
				show(string.Format("{0} sprite {1}", name, mSpriteName));
			}
		}
	}
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture {
		get { return mTexture; }
		set {
			if ((object)value == (object)mTexture) {
				return;
			}
			mTexture = value;
			if (isShown) {
				show(string.Format("{0} texture {1}", name, value == null ? "none" : value.name));
			}
		}
	}

	public override void MakePixelPerfect()
	{
		if (mTexture != null) {
			mWidth = mTexture.width;
			mHeight = mTexture.height;
		}
	}
}
