/*
 * Shows a loading indicator with an optional animated caption. showLoadingWidget stores the
 * caption in strTips before starting updateLoading, which reads it. It also activates the object,
 * starts the frame animation and schedules hideLoadingWidget to run after 6 seconds.
 * hideLoadingWidget cancels that timer, stops the animation and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class LoadingWidget : MonoBehaviour
{
	[SerializeField]
	private YZFramesAnimation aniLoading;
	[SerializeField]
	private UILabel labLoading;
	string strTips = string.Empty;

	void Awake()
	{
		if (aniLoading != null)
		{
			// The animation is set up once here, so each show only needs to replay it.
			aniLoading.setAnimation("loading_{0}", 11, 0.1f, true, 0f);
		}
	}

	public void showLoadingWidget(string strTips)
	{
		// The coroutine is started by name, so it can be stopped by name here; this keeps a second
		// show from running two dot cycles at once.
		StopCoroutine("updateLoading");

		YZTools.setText(labLoading, strTips);
		labLoading.MakePixelPerfect();
		Vector3 vecPos = labLoading.transform.localPosition;
		// Moves the label left by half its width; a width of 200 puts it at x = -100.
		labLoading.transform.localPosition = new Vector3(-labLoading.width * 0.5f, vecPos.y, vecPos.z);

		this.strTips = strTips;

		// Cancelling before re-invoking means each new show restarts the 6-second timer instead of
		// adding a second one.
		CancelInvoke("hideLoadingWidget");

		gameObject.SetActive(true);

		if (aniLoading != null)
		{
			aniLoading.playAnimation();
		}

		if (!string.IsNullOrEmpty(strTips))
		{
			StartCoroutine("updateLoading");
		}

		Invoke("hideLoadingWidget", 6);
	}

	public void hideLoadingWidget()
	{
		CancelInvoke("hideLoadingWidget");

		if (aniLoading != null)
		{
			aniLoading.stopAnimation();
		}

		gameObject.SetActive(false);
	}

	void OnEnable()
	{

	}

	IEnumerator updateLoading()
	{
		while (true)
		{
			// Each cycle shows one, two, three, then zero dots, 0.3 s apart, so it repeats every
			// 1.2 s.
			labLoading.text = strTips + "."; yield return new WaitForSeconds(0.3f);
			labLoading.text = strTips + ".."; yield return new WaitForSeconds(0.3f);
			labLoading.text = strTips + "..."; yield return new WaitForSeconds(0.3f);
			labLoading.text = strTips; yield return new WaitForSeconds(0.3f);
		}
	}
}
