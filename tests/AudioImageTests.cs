using System.IO;
using UnityEngine;
using Xunit;

public class AudioImageTests
{
	[Fact]
	public void musicByTypeAndPathAndEffectsPlayAndTheSwitchesAreKept()
	{
		TestHost.init();
		YZGlobal.instance.init();

		YZAudio.playMusic(MusicType.kHall);
		Assert.True(TestHost.shown("[audio] play hall (loop)"));
		YZAudio.playMusic("Music/gameBetsAll");
		Assert.True(TestHost.shown("[audio] play gameBetsAll (loop)"));
		YZAudio.playEffect("Music/gameNormal");
		Assert.True(TestHost.shown("[audio] effect gameNormal"));

		YZAudio.enableMusic(false, 0);
		YZAudio.enableEffect(false);
		Assert.True(TestHost.shown("[audio] stop gameBetsAll"));

		// A restarted YZAudio reads the switches back from PlayerPrefs.
		GameObject go = new GameObject("restarted audio");
		Object.DontDestroyOnLoad(go);
		go.AddComponent<YZAudio>();
		Assert.False(YZAudio.isMusicEnable());
		Assert.False(YZAudio.isEffectEnable());

		YZAudio.enableMusic(true, 0);
		YZAudio.enableEffect(true);
		Assert.True(YZAudio.isMusicEnable());
		Assert.Equal(2, System.Array.FindAll(Engine.listShown.ToArray(), (s) => s == "[audio] play hall (loop)").Length);
	}

	[Fact]
	public void headShowsTheDefaultThenTheDownloadedImageCachedUnderTheMd5OfItsUrl()
	{
		TestHost.init();
		GameServer.Server server = TestHost.startServer();
		TestHost.extract("res/user/boy.png");
		string strUrl = "http://gameserver.cardgame.example/patti/game_test/res/user/boy.png";
		string strCache = YZTools.getDownloadPath() + YZTools.md5(strUrl) + ".png";
		File.Delete(strCache);

		GameObject go = new GameObject("imgHead");
		UITexture texture = go.AddComponent<UITexture>();
		YZHead head = go.AddComponent<YZHead>();
		head.load(strUrl, "boy");
		TestHost.runFrames(1);
		Assert.Equal("boy.png", texture.mainTexture.name);

		Assert.True(TestHost.runUntil(() => File.Exists(strCache)));
		Assert.Equal(File.ReadAllBytes(TestHost.strPackage + "/assets/res/user/boy.png"), File.ReadAllBytes(strCache));

		// The next time it is read from the cache.
		head.load(strUrl, "boy");
		Assert.True(TestHost.runUntil(() => texture.mainTexture.name == Path.GetFileName(strCache)));

		// A newer load stops the download still running, so the older image does not land over it.
		try {
			server.bStallFiles = true;
			head.load(strUrl + "?v=2", "boy");
			head.load(strUrl, "boy");
			Assert.True(TestHost.runUntil(() => texture.mainTexture.name == Path.GetFileName(strCache)));
			server.bStallFiles = false;
			Assert.False(TestHost.runUntil(() => texture.mainTexture.name != Path.GetFileName(strCache), 2f));
		} finally {
			server.bStallFiles = false;
		}
	}

	[Fact]
	public void networkResourceLoadsARunFolderImageWithAScaleAndLeavesAMissingOneAlone()
	{
		TestHost.init();
		TestHost.extract("res/user/boy.png");
		GameObject go = new GameObject("imgRes");
		UITexture texture = go.AddComponent<UITexture>();
		YZNetworkResource res = go.AddComponent<YZNetworkResource>();
		typeof(YZNetworkResource).GetField("texHead", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(res, texture);

		res.load("res/user/boy.png", new Vector3(2f, 2f, 1f));
		Assert.True(TestHost.runUntil(() => texture.mainTexture != null));
		Assert.Equal("boy.png", texture.mainTexture.name);
		Assert.Equal(new Vector3(2f, 2f, 1f), go.transform.localScale);

		res.load("res/user/none.png");
		TestHost.runFrames(5);
		Assert.Equal("boy.png", texture.mainTexture.name);
	}
}
