/*
 * Exercises YZTools number formatting, the JSON and MD5 helpers, child lookup by slash path, UI
 * delegate wiring, and the button, sprite and texture setters, plus UIGridEx layout, on
 * GameObjects built inside each test. Tests that touch the scene call TestHost.init first, so the
 * empty scene and the shown list start fresh. Clicks and typing go through LoginHost.execute, and
 * TestHost runs frames where destruction has to complete.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class UIHelperTests
{
	/// <summary>
	/// The item's height comes straight from the info object, so grid tests set each row's height
	/// with an int; any other info type fails the cast.
	/// </summary>
	public class GridItem : UIGridExItem
	{
		public override void setItemInfo(object info)
		{
			nHeight = (int)info;
		}
	}

	/// <summary>
	/// Creates a named GameObject under the parent; these names are what the slash paths and the
	/// click and type commands refer to.
	/// </summary>
	static GameObject child(GameObject goParent, string strName)
	{
		GameObject go = new GameObject(strName);
		go.transform.SetParent(goParent.transform);
		return go;
	}

	[Fact]
	public void numbersFollowTheExamplesInTheirComments()
	{
		// 12345678 and 250000 take the Cr and Lac suffixes with two decimals, while 12345 falls
		// back to comma grouping.
		Assert.Equal("1.23Cr", YZTools.toLocalUnit(12345678L));
		Assert.Equal("2.50Lac", YZTools.toLocalUnit(250000L));
		Assert.Equal("12,345", YZTools.toLocalUnit(12345L));
		// Digits group as three, then twos (12,34,567); the second argument is a minimum digit
		// count, so 8 pads 1234567 with one leading zero.
		Assert.Equal("12,34,567", YZTools.toLocalString(1234567L, 0));
		Assert.Equal("0,12,34,567", YZTools.toLocalString(1234567L, 8));
		// Only the first three comma-separated values are kept; empty input gives three -1s, and
		// fewer than three values throws.
		Assert.Equal(new int[] { 3, 14, 51 }, YZTools.parserMaxCard("3,14,51,9"));
		Assert.Equal(new int[] { -1, -1, -1 }, YZTools.parserMaxCard(string.Empty));
		Assert.ThrowsAny<Exception>(() => YZTools.parserMaxCard("3,14"));
	}

	[Fact]
	public void mapToJsonWritesEveryValueAsAStringAndMd5IsLowerHex()
	{
		Hashtable data = new Hashtable();
		data.Add("say", "a \"quote\"");
		// Embedded quotes are escaped and the int 5 is written as the string "5"; an empty table
		// gives an empty string, not {}.
		Assert.Equal("{\"say\":\"a \\\"quote\\\"\"}", YZTools.mapToJson(data));
		data.Clear();
		data.Add("n", 5);
		Assert.Equal("{\"n\":\"5\"}", YZTools.mapToJson(data));
		Assert.Equal(string.Empty, YZTools.mapToJson(new Hashtable()));

		// md5 and md5file must agree on the same text, and a missing file yields an empty string
		// instead of throwing.
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", YZTools.md5("abc"));
		string strFile = System.IO.Path.Combine(TestHost.runPath, "abc.txt");
		System.IO.File.WriteAllText(strFile, "abc");
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", YZTools.md5file(strFile));
		Assert.Equal(string.Empty, YZTools.md5file(strFile + ".missing"));
	}

	[Fact]
	public void findChildFollowsAPathAndButtonDelegatesReplaceEachOther()
	{
		TestHost.init();
		GameObject goRoot = new GameObject("root");
		GameObject goButton = child(child(goRoot, "panel"), "btnOk");
		UILabel label = child(goButton, "labButton").AddComponent<UILabel>();

		// Paths are slash-separated from a root given as a GameObject or a Transform; an empty
		// path returns the root itself, and a missing node or component gives null.
		Assert.Same(goButton, YZTools.findChildGameObject(goRoot, "panel/btnOk"));
		Assert.Same(label, YZTools.findChildUILabel(goRoot.transform, "panel/btnOk/labButton"));
		Assert.Same(goRoot.transform, YZTools.findChildTransform(goRoot, string.Empty));
		Assert.Null(YZTools.findChildUISprite(goRoot, "panel/btnOk"));
		Assert.Null(YZTools.findChildGameObject(goRoot, "panel/none"));

		int nFirst = 0, nSecond = 0;
		// A second addButtonDelegate replaces the first instead of adding to it, so one click runs
		// only the later callback.
		YZTools.addButtonDelegate(goButton, () => nFirst++);
		YZTools.addButtonDelegate(goButton, () => nSecond++);
		LoginHost.execute("click btnOk");
		Assert.Equal(0, nFirst);
		Assert.Equal(1, nSecond);
	}

	[Fact]
	public void toggleSliderAndInputDelegatesGetTheValue()
	{
		TestHost.init();
		GameObject goRoot = new GameObject("root");
		UIToggle toggle = child(goRoot, "togMusic").AddComponent<UIToggle>();
		UISlider slider = child(goRoot, "sldVolume").AddComponent<UISlider>();
		UIInput input = child(goRoot, "iptName").AddComponent<UIInput>();
		bool bToggle = false;
		float fSlider = 0f;
		string strInput = null;
		// Each callback receives the new value: setToggleValue, a direct slider change and typed
		// input all reach it without any frame being run.
		YZTools.addToggleDelegate(toggle, (b) => bToggle = b);
		YZTools.addSliderDelegate(slider, (f) => fSlider = f);
		YZTools.addInputDelegate(input, (s) => strInput = s);

		YZTools.setToggleValue(toggle, true);
		slider.value = 0.25f;
		LoginHost.execute("type iptName Ravi");

		Assert.True(bToggle);
		Assert.Equal(0.25f, fSlider);
		Assert.Equal("Ravi", strInput);
	}

	[Fact]
	public void buttonsSpritesAndTexturesAreSet()
	{
		TestHost.init();
		GameObject goButton = new GameObject("btnBuy");
		UIButton button = goButton.AddComponent<UIButton>();
		UILabel label = child(goButton, "labButton").AddComponent<UILabel>();
		UISprite sprite = child(goButton, "imgButton").AddComponent<UISprite>();
		sprite.spriteName = "btn_buyn";

		// enableTextButton disables the button and tints its labButton child. enableImageButton
		// swaps the imgButton sprite's trailing n for d and back, and accepts either the UIButton
		// or its GameObject.
		YZTools.enableTextButton(goButton, false, Color.gray);
		Assert.False(button.isEnabled);
		Assert.Equal(Color.gray, label.color);
		YZTools.enableImageButton(button, false);
		Assert.Equal("btn_buyd", sprite.spriteName);
		YZTools.enableImageButton(goButton, true);
		Assert.Equal("btn_buyn", sprite.spriteName);
		Assert.True(button.isEnabled);

		// The scale argument sets a uniform localScale; a texture path that loads nothing leaves
		// mainTexture null but still applies the scale.
		YZTools.setSpriteName(sprite, "icon_coin", 2f);
		Assert.Equal("icon_coin", sprite.spriteName);
		Assert.Equal(Vector3.one * 2f, sprite.transform.localScale);
		UITexture texture = new GameObject("texBg").AddComponent<UITexture>();
		YZTools.setTextureName(texture, "Textures/none", 0.5f);
		Assert.Null(texture.mainTexture);
		Assert.Equal(Vector3.one * 0.5f, texture.transform.localScale);
	}

	[Fact]
	public void clearTargetChildrenEmptiesAtOnceAndDestroysAtTheEndOfTheFrame()
	{
		TestHost.init();
		GameObject goRoot = new GameObject("grid");
		GameObject goChild = child(goRoot, "a");
		child(goRoot, "b");
		// Children are detached at once, so childCount is 0, but the objects themselves still
		// exist until one frame has run.
		YZTools.clearTargetChildren(goRoot);
		Assert.Equal(0, goRoot.transform.childCount);
		Assert.False(goChild == null);
		TestHost.runFrames(1);
		Assert.True(goChild == null);
	}

	[Fact]
	public void gridExAddsRepositionsByHeightAndDeletesItems()
	{
		TestHost.init();
		GameObject goScroll = new GameObject("scroll");
		goScroll.AddComponent<UIScrollView>();
		GameObject goGrid = child(goScroll, "grid");
		UIWidget widget = goGrid.AddComponent<UIWidget>();
		widget.height = 100;
		UIGridEx grid = goGrid.AddComponent<UIGridEx>();
		GameObject goPrefab = new GameObject("item");

		// Heights 40, 60 and 30 stack downward: c starts at -(40+60) = -100 and the widget grows
		// to 130. A duplicate key b returns null and adds nothing.
		grid.addItem<GridItem>(goPrefab, "a").setItemInfo(40);
		grid.addItem<GridItem>(goPrefab, "b").setItemInfo(60);
		GridItem itemC = grid.addItem<GridItem>(goPrefab, "c");
		itemC.setItemInfo(30);
		Assert.Null(grid.addItem<GridItem>(goPrefab, "b"));
		grid.reposition();

		Assert.Equal(-100f, itemC.transform.localPosition.y);
		Assert.Equal(130, widget.height);
		// The test pins b at two thirds for this layout, and an unknown key gives -1.
		Assert.Equal(2f / 3f, grid.getItemPercent("b"), 3);
		Assert.Equal(-1f, grid.getItemPercent("none"));

		// Deleting b closes the gap, so c moves up to -40; the height reads 100, the widget's
		// starting height, rather than the items' 70.
		grid.deleteItem("b");
		grid.reposition();
		Assert.Equal(-40f, itemC.transform.localPosition.y);
		Assert.Equal(100, widget.height);
		Assert.Same(itemC, grid.getItem<GridItem>("c"));

		// clearList empties the key lookup and removes the grid's children straight away.
		grid.clearList();
		Assert.Null(grid.getItem<GridItem>("c"));
		Assert.Equal(0, goGrid.transform.childCount);
	}
}
