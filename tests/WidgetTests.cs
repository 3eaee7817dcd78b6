/*
 * Drives YZWidget's shared popups (confirm, query, loading, toast and network error) and its
 * bundle panels, looked up under the _Global object, and checks visibility, callbacks and panel
 * depths. Each test starts from a fresh empty scene through widget(). Buttons are pressed with
 * LoginHost.execute, time passes through TestHost frames, and label and sprite output is read from
 * the shown list.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class WidgetTests
{
	/// <summary>
	/// Order matters here: the empty scene is loaded and the shown list cleared before YZGlobal is
	/// initialised, and the singleton is fetched after that.
	/// </summary>
	static YZWidget widget()
	{
		TestHost.init();
		YZGlobal.instance.init();
		return YZWidget.getInstance();
	}

	static GameObject global(string strPath)
	{
		// FindChild takes a slash path under _Global, so nested parts such as
		// LoadingWidget/labLoading resolve; a missing path fails at .gameObject.
		return GameObject.Find("_Global").transform.FindChild(strPath).gameObject;
	}

	[Fact]
	public void confirmCallsItsButtonsCallbackThenHides()
	{
		YZWidget widgets = widget();
		int nCalled = 0;
		// The third argument is the button caption. After one frame the widget is active and the
		// caption appears as labSure's shown text.
		widgets.showConfirmWidget("hello", () => nCalled++, "retry");
		TestHost.runFrames(1);
		Assert.True(global("ConfirmWidget").activeSelf);
		Assert.True(TestHost.shown("[ui] labSure: retry"));

		// execute returns null here; clicking btnSure runs the callback once and hides the widget.
		Assert.Null(LoginHost.execute("click btnSure"));
		Assert.Equal(1, nCalled);
		Assert.False(global("ConfirmWidget").activeSelf);
	}

	[Fact]
	public void queryAnswersTrueAndFalse()
	{
		YZWidget widgets = widget();
		bool? bAnswer = null;
		// The query reuses ConfirmWidget: btnOk answers true and hides it, and btnCancel answers
		// false.
		widgets.showQueryWidget("sure?", (b) => bAnswer = b);
		TestHost.runFrames(1);
		LoginHost.execute("click btnOk");
		Assert.True(bAnswer);
		Assert.False(global("ConfirmWidget").activeSelf);

		widgets.showQueryWidget("sure?", (b) => bAnswer = b);
		TestHost.runFrames(1);
		LoginHost.execute("click btnCancel");
		Assert.False(bAnswer);
	}

	[Fact]
	public void maskClickHidesOnlyWhenAsked()
	{
		YZWidget widgets = widget();
		int nCalled = 0;
		// The fourth argument decides whether a Mask click closes the widget. false leaves the
		// widget and callback untouched, and true hides the widget and the Mask and runs the
		// callback once.
		widgets.showConfirmWidget("stay", () => nCalled++, "ok", false);
		TestHost.runFrames(1);
		LoginHost.execute("click Mask");
		Assert.True(global("ConfirmWidget").activeSelf);
		Assert.Equal(0, nCalled);
		widgets.hideConfirmWidget();

		widgets.showConfirmWidget("go", () => nCalled++, "ok", true);
		TestHost.runFrames(1);
		LoginHost.execute("click Mask");
		Assert.False(global("ConfirmWidget").activeSelf);
		Assert.Equal(1, nCalled);
		Assert.False(global("Mask").activeSelf);
	}

	[Fact]
	public void loadingShowsItsDotsAndHidesItselfAfterSixSeconds()
	{
		YZWidget widgets = widget();
		widgets.showLoadingWidget("Loading");
		UILabel label = global("LoadingWidget/labLoading").GetComponent<UILabel>();
		// Four 0.1 s frames show two dots. A total of 54 frames (5.4 s) keeps the widget visible
		// and 66 frames (6.6 s) hide it, bracketing six seconds.
		TestHost.runFrames(4, 0.1f);
		Assert.Equal("Loading..", label.text);
		Assert.True(TestHost.shown("[ui] aniLoading sprite loading_"));

		TestHost.runFrames(50, 0.1f);
		Assert.True(global("LoadingWidget").activeSelf);
		TestHost.runFrames(12, 0.1f);
		Assert.False(global("LoadingWidget").activeSelf);
	}

	[Fact]
	public void toastShowsItsTextThenHides()
	{
		YZWidget widgets = widget();
		widgets.showToast("saved");
		TestHost.runFrames(1);
		Assert.True(TestHost.shown("[ui] labToast: saved"));
		Assert.True(global("ToastWidget").activeSelf);
		// Thirty 0.1 s frames, three seconds in all, are enough for the toast to hide itself.
		TestHost.runFrames(30, 0.1f);
		Assert.False(global("ToastWidget").activeSelf);
	}

	[Fact]
	public void networkErrorButtonPushes111AndHides()
	{
		YZWidget widgets = widget();
		int nPushed = 0;
		Action onReconnect = () => nPushed++;
		// The handler for 111 is removed in finally, so a failing assert doesn't leave it behind
		// for later tests; one frame runs before the push count is checked.
		YZEvent.regEvent<Action>(111, onReconnect);
		try {
			widgets.showNetworkErrorWidget();
			Assert.True(global("NetworkErrorWidget").activeSelf);
			LoginHost.execute("click btnSure");
			TestHost.runFrames(1);
			Assert.Equal(1, nPushed);
			Assert.False(global("NetworkErrorWidget").activeSelf);
		} finally {
			YZEvent.unregEvent<Action>(111, onReconnect);
			// The connect that 111 started ends first; a stop before its loops start misses them.
			System.Threading.Thread.Sleep(500);
			SocketClient.GetInstance().stop();
		}
	}

	[Fact]
	public void bundleWidgetsComeFromResourcesOrABundleFileAndStackFrom200()
	{
		YZWidget widgets = widget();
		// The bundle file describes TestPanel with a UIPanel of depth 5; after loading, that depth
		// reads 201 instead.
		Directory.CreateDirectory(TestHost.runPath + "/assets/Bundle");
		File.WriteAllText(TestHost.runPath + "/assets/Bundle/TestPanel.assetbundle",
			"[{\"name\":\"TestPanel\",\"components\":[{\"type\":\"UIPanel\",\"mDepth\":5}]}]");
		GameObject goToast = null, goPanel = null, goAgain = null, goPrefab = null;

		widgets.showBundleWidget("ToastWidget", string.Empty, null);
		TestHost.runFrames(1);
		// TestPanel comes from the bundle file and may take several frames, so runUntil waits up
		// to three seconds.
		widgets.showBundleWidget("TestPanel", string.Empty, (go, lua) => goPanel = go);
		TestHost.runUntil(() => goPanel != null, 3f);
		goToast = GameObject.Find("ToastWidget");
		Assert.NotNull(goToast);
		// Panels stack from 200 in show order. Showing ToastWidget again hands back the same
		// object at once and moves it to the top, swapping the two depths.
		Assert.Equal(200, goToast.GetComponent<UIPanel>().depth);
		Assert.Equal(201, goPanel.GetComponent<UIPanel>().depth);

		widgets.showBundleWidget("ToastWidget", string.Empty, (go, lua) => goAgain = go);
		Assert.Same(goToast, goAgain);
		Assert.Equal(200, goPanel.GetComponent<UIPanel>().depth);
		Assert.Equal(201, goToast.GetComponent<UIPanel>().depth);

		// Once a frame has run, both hidden panels are destroyed; loadPrefab then still builds
		// TestPanel from the bundle under that name.
		widgets.hideBundleWidget("TestPanel");
		widgets.hideBundleWidget("ToastWidget");
		TestHost.runFrames(1);
		Assert.True(goPanel == null);
		Assert.True(goToast == null);

		widgets.loadPrefab("TestPanel", string.Empty, (go) => goPrefab = go);
		TestHost.runUntil(() => goPrefab != null, 3f);
		Assert.Equal("TestPanel", goPrefab.name);
	}
}
