/*
 * Shows or hides a child "imgNew" object according to a count returned by a supplied check
 * function, and re-checks whenever a registered event fires. setDelegate must be called first: it
 * registers checkNewState for the event ID, finds imgNew and its "labNum" label, and starts with
 * the image hidden. OnDestroy removes the handler again.
 */
using UnityEngine;
using System;

// ------------------------------------
// 新提示脚本
// ------------------------------------
public class YZNewTips : MonoBehaviour
{
	private bool			bRegEvent	= false;					// 是否注冊新提示状态检查事件
	private int				nEventID;								// 注冊的EventID
	private CheckFun		getNewState = null;							// 界面上控件状态
	private NewTipsType		kType;										// 新提示类型
	
	private GameObject		imgNew      = null;						// New图片
	private UILabel			labNum		= null;						// 数目
	
#region 工具方法

	// 初始化
	void Start ()
	{

	}
	
	void Update ()
	{
		
	}
	
	void OnDestroy ()
	{
		if (bRegEvent)
		{
			YZEvent.unregEvent<Action> (nEventID, checkNewState);

		}
	}

	// 设置代理
	public void setDelegate(int nEventID, CheckFun checkFun, NewTipsType kType)
	{
		// Only the first call registers a handler. Later calls keep the first event ID, check
		// function and type, but still look up the child objects again and hide the image.
		if (!bRegEvent)
		{
			this.nEventID		= nEventID;
			getNewState			= checkFun;
			this.kType			= kType;

			YZEvent.regEvent<Action> (nEventID, checkNewState);
		}

		bRegEvent = true;

		imgNew	= YZTools.findChildGameObject (transform, "imgNew");
		if (imgNew != null)
		{
			labNum = YZTools.findComponent<UILabel> (imgNew.transform, "labNum");
		}

		YZTools.visibleGameObject (imgNew, false);
	}
	
	// 检查新状态
	private void checkNewState()
	{
		long nCount = 0;
		if (getNewState != null)
		{
			nCount = getNewState ();
		}
		
		bool bVisible = nCount > 0;
		
		YZTools.visibleGameObject (imgNew, bVisible);
		
		// Only Number tips write the count; other types show the image alone.
		if (NewTipsType.Number == kType)
		{
			if (bVisible && labNum != null)
			{
				YZTools.setText (labNum, nCount > 99 ? "99+" : nCount.ToString ());
			}
		}
	}

#endregion

}
