/*
 * Modal dialog with two modes. confirm shows a single button and takes a plain callback. query
 * shows two buttons and passes true for the right button or false for the left one. Each mode
 * clears the other mode's callback so a stale one cannot fire. Every click runs its callback first
 * and then asks the YZWidget singleton to hide the dialog.
 */
using UnityEngine;
using System;

public class YZConfirmWidget : MonoBehaviour
{
	[SerializeField]
	private GameObject btnCancel;
	[SerializeField]
	private UILabel labCancel;
	[SerializeField]
	private GameObject btnOk;
	[SerializeField]
	private UILabel labOk;
	[SerializeField]
	private GameObject btnSure;
	[SerializeField]
	private UILabel labSure;
	[SerializeField]
	private UILabel labContent;

	private Action<bool> queryCallback;
	private Action confirmCallback;

	void Start()
	{
		// The buttons are wired in Start, which runs on the first activation, before any click on
		// this object can reach them.
		YZTools.addButtonDelegate( btnCancel, onCancelClicked);
		YZTools.addButtonDelegate( btnOk, onOkClicked);
		YZTools.addButtonDelegate( btnSure, onSureClicked);
	}

	public void onCancelClicked()
	{
		if (queryCallback != null)
		{
			queryCallback( false );
		}
		YZWidget.getInstance().hideConfirmWidget();
	}

	void onOkClicked()
	{
		if (queryCallback != null)
		{
			queryCallback( true );
		}
		YZWidget.getInstance().hideConfirmWidget();
	}

	public void onSureClicked()
	{
		if (confirmCallback != null)
		{
			confirmCallback();
		}

		YZWidget.getInstance().hideConfirmWidget();
	}

	/// <summary>
	/// Confirm mode shows only btnSure, and query mode shows only btnOk and btnCancel.
	/// </summary>
	void setButtonVisible( bool bConfirm )
	{
		YZTools.visibleGameObject( btnOk, !bConfirm );
		YZTools.visibleGameObject( btnCancel, !bConfirm );
		YZTools.visibleGameObject( btnSure, bConfirm );
	}

	public void confirm( string strMsg, Action callback, string strButtonText )
	{
		setButtonVisible( true );

		if ( null != labSure )
		{
			labSure.text = strButtonText;
		}

		if ( null != labContent )
		{
            labContent.text = strMsg;
            // MakePixelPerfect sizes the label to its text, so the height check below sees the
            // real text height. Text taller than 30 is left-aligned, and shorter text is centered.
            labContent.MakePixelPerfect();
            labContent.alignment = labContent.height > 30 ? NGUIText.Alignment.Left : NGUIText.Alignment.Center;
        }

		// Clearing the query callback stops a leftover one from an earlier query from firing.
		queryCallback = null;
		confirmCallback = callback;
		
		gameObject.SetActive( true );
	}

	public void query( string strMsg, Action<bool> callback, string strLeftButton, string strRightButton )
	{
		setButtonVisible( false );
		
		if ( null != labCancel )
		{
			labCancel.text = strLeftButton;
		}

		if ( null != labOk )
		{
			labOk.text = strRightButton;
		}

		if ( null != labContent )
		{
            labContent.text = strMsg;
            labContent.MakePixelPerfect();
            labContent.alignment = labContent.height > 30 ? NGUIText.Alignment.Left : NGUIText.Alignment.Center;
        }
		
		// Clearing the confirm callback stops a leftover one from an earlier confirm from firing.
		confirmCallback = null;
		queryCallback = callback;
		
		gameObject.SetActive( true );
	}

	public void hideWidget()
	{
		gameObject.SetActive( false );
	}
}
