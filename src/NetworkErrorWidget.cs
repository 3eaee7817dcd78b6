/*
 * Error panel whose confirm button pushes a fixed event code and then asks the YZWidget singleton
 * to hide the panel.
 */
using UnityEngine;
using System;

public class NetworkErrorWidget : MonoBehaviour
{
	[SerializeField]
	private GameObject btnSure;

	void Awake()
	{
		YZTools.addButtonDelegate( btnSure, delegate() 
		{ 
			YZEvent.pushEvent( 111 );

			YZWidget.getInstance().hideNetworkErrorWidget();
		});
	}

	static Action cu;
	public void showNetworkErrorWidget()
	{
		gameObject.SetActive( true );
	}

	public void hideNetworkErrorWidget()
	{
		gameObject.SetActive( false );
	}
}
