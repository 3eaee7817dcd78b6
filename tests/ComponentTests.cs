/*
 * Exercises single UI components on bare GameObjects, driving time with TestHost.runFrames, which
 * steps a given number of frames with a fixed delta. Each test starts with TestHost.init, adds its
 * components, advances frames and then checks the sprite, scale, enabled state or counters that
 * changed.
 */
using System;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void framesAnimationShowsEachFrameThenCallsTheFinishedCallbackOfAOneShot()
	{
		TestHost.init();
		GameObject go = new GameObject("aniWin");
		UISprite sprite = go.AddComponent<UISprite>();
		YZFramesAnimation ani = go.AddComponent<YZFramesAnimation>();
		bool bFinished = false;
		// The frame names run from win_1 to win_3, 0.1 s apart. 40 frames of 0.02 s give 0.8 s,
		// well past the 0.3 s that three frames need, so the one-shot ends on win_3 and calls its
		// finished callback.
		ani.setAnimation("win_{0}", 3, 0.1f, false, 0f);
		ani.setFinishedCallback(() => bFinished = true);

		ani.playAnimation();
		TestHost.runFrames(40, 0.02f);

		Assert.True(TestHost.shown("win_1"));
		Assert.True(TestHost.shown("win_2"));
		Assert.True(TestHost.shown("win_3"));
		Assert.Equal("win_3", sprite.spriteName);
		Assert.True(bFinished);
	}

	[Fact]
	public void longPressButtonTellsAShortPressFromALongOne()
	{
		TestHost.init();
		GameObject go = new GameObject("btnBet");
		LongPressButton button = go.AddComponent<LongPressButton>();
		int nShort = 0, nLong = 0;
		// The first delegate counts long presses and the second counts short ones.
		button.setClickDelegate(() => nLong++, () => nShort++);
		TestHost.runFrames(1);
		UIEventListener listener = UIEventListener.Get(go);

		listener.onPress(go, true);
		// Held for 2 frames of 0.1 s, 0.2 s in all, the press counts as short.
		TestHost.runFrames(2, 0.1f);
		listener.onPress(go, false);
		Assert.Equal(1, nShort);

		listener.onPress(go, true);
		// Held for 6 frames of 0.1 s, 0.6 s in all, the press counts as long and leaves the short
		// count at 1.
		TestHost.runFrames(6, 0.1f);
		listener.onPress(go, false);
		Assert.Equal(1, nLong);
		Assert.Equal(1, nShort);
	}

	[Fact]
	public void gridAidDisablesItsWidgetAfterEachReset()
	{
		TestHost.init();
		GameObject go = new GameObject("grid");
		UIWidget widget = go.AddComponent<UIWidget>();
		GridAid aid = go.AddComponent<GridAid>();
		// After its first frame GridAid turns the widget off. reset turns it on at once, and the
		// next frame turns it off again.
		TestHost.runFrames(1);
		Assert.False(widget.enabled);

		aid.reset();
		Assert.True(widget.enabled);
		TestHost.runFrames(1);
		Assert.False(widget.enabled);
	}

	[Fact]
	public void anchorsAndCameraAdjustorFitA4by3AndA2by1Screen()
	{
		TestHost.init();
		// Screen is static and shared with the other tests, so its size is saved here and put back
		// in finally.
		int nWidth = Screen.width, nHeight = Screen.height;
		try {
			Screen.width = 1024;
			Screen.height = 768;
			GameObject goAnchor = new GameObject("anchor");
			goAnchor.AddComponent<YZAnchors>();
			Assert.Equal(1f, goAnchor.transform.localScale.x);
			// Both expected numbers are the ratio of 16:9 to the screen's aspect. For 4:3,
			// (16/9)/(4/3) = 1.3333 on y with x at 1. For 2160x1080 (2:1), 2/(16/9) = 1.125 on x
			// with y at 1.
			Assert.Equal(1.3333f, goAnchor.transform.localScale.y, 3);
			GameObject goCamera = new GameObject("camera");
			Camera camera = goCamera.AddComponent<Camera>();
			goCamera.AddComponent<UICameraAdjustor>();
			// Adding UICameraAdjustor also leaves a UICamera on the object, and the orthographic
			// size follows the same 1.3333 for 4:3.
			Assert.NotNull(goCamera.GetComponent<UICamera>());
			Assert.Equal(1.3333f, camera.orthographicSize, 3);

			Screen.width = 2160;
			Screen.height = 1080;
			// The anchor is refit for the new size by calling adjustWidgetSize again.
			goAnchor.GetComponent<YZAnchors>().adjustWidgetSize();
			Assert.Equal(1.125f, goAnchor.transform.localScale.x, 3);
			Assert.Equal(1f, goAnchor.transform.localScale.y);
			GameObject goWide = new GameObject("wide camera");
			Camera wide = goWide.AddComponent<Camera>();
			goWide.AddComponent<UICameraAdjustor>();
			Assert.Equal(1f, wide.orthographicSize);
		} finally {
			Screen.width = nWidth;
			Screen.height = nHeight;
		}
	}

	[Fact]
	public void rotateTurnsAHundredDegreesASecondAndDelayRunsAfterItsTime()
	{
		TestHost.init();
		GameObject go = new GameObject("rotate");
		Rotate rotate = go.AddComponent<Rotate>();
		bool bRan = false;
		rotate.StartCoroutine(YZDelay.run(() => bRan = true, 1f));

		// 10 frames of 0.05 s make 0.5 s, so 100°/s gives 50° and the 1 s delay has not yet
		// passed. 12 more frames bring the total to 1.1 s.
		TestHost.runFrames(10, 0.05f);
		Assert.Equal(50f, go.transform.eulerAngles.y, 1);
		Assert.False(bRan);
		TestHost.runFrames(12, 0.05f);
		Assert.True(bRan);
	}
}
