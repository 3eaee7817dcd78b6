/*
 * Scrollable list of keyed items. Items are stacked top to bottom, and their parent widget is
 * resized to fit them. itemList and itemKey are parallel lists, where the same index refers to the
 * same entry; every add and remove updates both. Positions change only when reposition is called,
 * and scrolling goes through the UIScrollView on the parent object.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class UIGridExItem : MonoBehaviour
{
    protected int nHeight;
	public abstract void setItemInfo(object info);
    protected string strKey = string.Empty;

    public int getItemHeight()
    {
        return nHeight;
    }

    public void updateItemInfo(object info)
    {
    }
}

public class UIGridEx : MonoBehaviour
{
    List<UIGridExItem> itemList = new List<UIGridExItem>();
    List<string> itemKey = new List<string>();
    int nMinHeight;

	/// <summary>
	/// The first access records the widget's current height as the minimum that reposition will
	/// never shrink below.
	/// </summary>
	private UIWidget widget
	{
		get
		{
			UIWidget widget = this.gameObject.GetComponent<UIWidget>();
			if (nMinHeight == 0)
			{
				nMinHeight = widget.height;
			}
			return widget;
		}
	}

	private UIScrollView scroll
	{
		get
		{
			return this.gameObject.transform.parent.GetComponent<UIScrollView>();
		}
	}


	void Awake()
	{
	}

    public T addItem<T>(GameObject itemPrefab, string strKey) where T : UIGridExItem
    {
        // Rejects an empty key, a key already present or a null prefab, so keys stay unique.
        if (string.IsNullOrEmpty(strKey) ||
            itemKey.Contains(strKey) ||
            itemPrefab == null)
        {
            return null;
        }

		GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
		go.name = strKey;
		YZTools.visibleGameObject(go, true);

		// Uses the T already on the prefab if there is one; otherwise it attaches a new T.
		T script = go.GetComponent<T>();
		if ( null == script )
		{
			script = go.AddComponent<T>();
		}
        
        itemList.Add(script);
        itemKey.Add(strKey);

        return script;
    }

	public void scrollToEnd()
	{
		// The scroll is deferred by 0.02 s instead of happening within this call.
		Invoke("gotoEnd", 0.02f);
	}

	void gotoEnd()
	{
		if (scroll != null)
			scroll.scrollToPos(1);
	}

	public void scrollToTop()
	{
		Invoke("gotoTop", 0.02f);
	}

	void gotoTop()
	{
		if (scroll != null)
			scroll.scrollToPos(0);
	}

	public void scrollToPos( float fPercent )
	{
		if (scroll != null)
			scroll.scrollToPos( fPercent );
	}

    public void reposition()
    {
        int nHeight = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] != null)
            {
                // Items go downward from y = 0. With heights 50 and 80, they sit at 0 and -50, and
                // nHeight ends at -130.
                itemList[i].transform.localPosition = new Vector3(0, nHeight, 0);
                nHeight -= itemList[i].getItemHeight();
            }
        }

		// Sets the height to the total item height, but never below nMinHeight: a total of 130
		// with a minimum of 100 gives 130, and a total of 60 gives 100.
		widget.height = -nHeight < nMinHeight ? nMinHeight : -nHeight;
    }

	public void deleteItem( string strKey )
	{
		int nIndex = getItemIdx( strKey );
		if ( -1 == nIndex )
		{
			return;
		}

		Destroy( itemList[ nIndex ].gameObject );
        itemList.RemoveAt(nIndex);
        itemKey.RemoveAt(nIndex);
    }

    public T getItem<T>(string strKey) where T : UIGridExItem
    {
        int nIdx = getItemIdx(strKey);
        if (nIdx == -1)
        {
            return null;
        }
        // An explicit cast, so asking for the wrong item type throws an exception rather than
        // returning null.
        return (T)itemList[nIdx];
    }

    int getItemIdx(string strKey)
    {
        int nIdx = -1;
        if (string.IsNullOrEmpty(strKey))
        {
            return nIdx;
        }

        for (int i = 0; i < itemKey.Count; i++)
        {
            if (itemKey[i] == strKey)
            {
                nIdx = i;
                break;
            }
        }

        return nIdx;
    }

	public float getItemPercent(string strKey)
	{
		int nIdx = getItemIdx(strKey);
		if (nIdx == -1)
		{
			return -1f;
		}
		// Gives a 1-based position as a fraction of the count: the second of four items gives 0.5.
		// A missing key gives -1.
		return (nIdx + 1) * 1f / itemList.Count;
	}

	public void clearList()
	{
        YZTools.clearTargetChildren(gameObject);
        itemList.Clear();
        itemKey.Clear();
	}

	public void OnDestroy()
	{
        clearList();
	}
}
