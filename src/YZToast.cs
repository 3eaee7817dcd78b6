/*
 * Shows text and hides itself two seconds later. Each new toast cancels the pending hide and
 * restarts the timer.
 */
using UnityEngine;

public class YZToast : MonoBehaviour
{
	[SerializeField]
	private UILabel labToast;

	public void showToast(string strToast)
	{
		CancelInvoke("hideToast");

		YZTools.setText(labToast, strToast);

		gameObject.SetActive(true);

		Invoke("hideToast", 2f);
	}

	public void hideToast()
	{
		CancelInvoke("hideToast");

		gameObject.SetActive(false);
	}
}
