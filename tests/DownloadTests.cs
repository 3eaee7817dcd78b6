/*
 * Drives the DownloadPools singleton, HttpJson, IPQuery and YZDatabase.updateSystemDB against the
 * local server that TestHost.startServer runs. The pool is shared by the tests of this class.
 * startPool clears and resumes it, starting its workers only the first time, and pausePool stops
 * it and clears its queue when a test ends. Outcomes are awaited with TestHost.runUntil, which
 * takes the condition and, in some calls, a time limit in seconds.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class DownloadTests
{
	const string FILE_URL = "http://gameserver.cardgame.example/patti/game_test/res/user/boy.png";
	/// <summary>
	/// Static, so it stays set for every later test of this class in the same run.
	/// </summary>
	static bool bPoolStarted;

	static DownloadPools startPool()
	{
		DownloadPools pools = DownloadPools.getInstance();
		pools.clearPoolData();
		pools.resumePool();
		// The pool's workers are made once and then kept.
		if (!bPoolStarted) {
			bPoolStarted = true;
			pools.startPool();
		}
		return pools;
	}

	static void pausePool(DownloadPools pools)
	{
		pools.stopPool();
		// The half second gives the workers time to see the stop before the queue is cleared under
		// them.
		Thread.Sleep(500);
		pools.clearPoolData();
	}

	[Fact]
	public void poolFinishesARightMd5AndQueuesAWrongOneAgain()
	{
		TestHost.init();
		TestHost.startServer();
		DownloadPools pools = startPool();
		// The right MD5 is that of the package copy of the file the server sends; any other
		// 32-digit value makes a task fail its check.
		string strMD5 = YZTools.md5file(TestHost.strPackage + "/assets/res/user/boy.png");
		string strDest = TestHost.runPath + "/dl/right.png";
		int nWrongCalls = 0, nMissingCalls = 0;

		// A file the server lacks (404) fails like a wrong MD5, and the tasks behind it go on.
		pools.addTask(new DownloadTask(YZTools.getUpdateFileUrl("cardgame.example", "res/user/none.png"), TestHost.runPath + "/dl/none.png", "fedcba9876543210fedcba9876543210", () => nMissingCalls++));
		pools.addTask(new DownloadTask(FILE_URL, strDest, strMD5));
		pools.addTask(new DownloadTask(FILE_URL, TestHost.runPath + "/dl/wrong.png", "0123456789abcdef0123456789abcdef", () => nWrongCalls++));

		// Each failing task's callback firing at least twice shows that the pool queued it again
		// after its first failure. The right task still finishes, and it is the only one counted
		// as finished.
		Assert.True(TestHost.runUntil(() => pools.isDownloadFinished(strMD5) && nWrongCalls >= 2 && nMissingCalls >= 2));
		Assert.True(File.Exists(strDest));
		Assert.False(File.Exists(TestHost.runPath + "/dl/none.png"));
		Assert.Equal(1, pools.getFinishedCount());

		// A refused connection fails too, and the tasks behind it go on.
		pools.clearPoolData();
		int nRefusedCalls = 0;
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		// A proxy on a local port that refuses connections makes every request fail. The old proxy
		// is put back in finally so later requests go direct.
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
		try {
			pools.addTask(new DownloadTask(FILE_URL, TestHost.runPath + "/dl/refused.png", "0123456789abcdef0123456789abcdef", () => nRefusedCalls++));
			Assert.True(TestHost.runUntil(() => nRefusedCalls >= 2));
		} finally {
			WebRequest.DefaultWebProxy = proxy;
		}

		// Started again while it runs, and again once it has exited, the pool still downloads.
		pools.startPool();
		pools.exitPool();
		// exitPool is over once the private managerThread field, read by reflection, is back to
		// null.
		Assert.True(TestHost.runUntil(() => typeof(DownloadPools).GetField("managerThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pools) == null));
		pools.clearPoolData();
		// A start after exit makes the pool work again, which the following download proves.
		pools.startPool();
		pools.addTask(new DownloadTask(FILE_URL, strDest, strMD5));
		Assert.True(TestHost.runUntil(() => pools.isDownloadFinished(strMD5)));
		pausePool(pools);
	}

	[Fact]
	public void aRequestThatTimesOutPausesThePoolAndRaisesDownloadFailed()
	{
		TestHost.init();
		GameServer.Server server = TestHost.startServer();
		YZGlobal.instance.init();
		DownloadPools pools = startPool();
		string strMD5 = YZTools.md5file(TestHost.strPackage + "/assets/res/user/boy.png");
		int nFailed = 0;
		Action onFailed = () => nFailed++;
		YZEvent.regEvent<Action>(YZGlobalEventTypes.kDownLoadFailed, onFailed);
		try {
			// With bStallFiles set the server does not answer file requests, so the request times
			// out; exactly one kDownLoadFailed is awaited for up to 15 s.
			server.bStallFiles = true;
			pools.addTask(new DownloadTask(FILE_URL, TestHost.runPath + "/dl/late.png", strMD5));
			Assert.True(TestHost.runUntil(() => nFailed == 1, 15f));

			// Paused: the task queued again waits, even once the server answers.
			server.bStallFiles = false;
			// After 1.5 s with the server answering again the task is still unfinished, because it
			// waits until resumePool is called.
			Thread.Sleep(1500);
			Assert.False(pools.isDownloadFinished(strMD5));

			pools.resumePool();
			Assert.True(TestHost.runUntil(() => pools.isDownloadFinished(strMD5)));
		} finally {
			server.bStallFiles = false;
			YZEvent.unregEvent<Action>(YZGlobalEventTypes.kDownLoadFailed, onFailed);
			// Cleanup clears the stall, unregisters the handler and pauses the pool, even when an
			// assertion above failed.
			pausePool(pools);
		}
	}

	[Fact]
	public void httpJsonAndIPQueryFetchThroughTheProxy()
	{
		TestHost.init();
		TestHost.startServer();
		HttpJson json = new HttpJson("http://gameserver.cardgame.example/patti/server.json");
		string strFile = TestHost.runPath + "/dl/http.png";
		// With a path, HttpJson saves the response body to that file; with a URL alone it keeps
		// the body as text.
		HttpJson file = new HttpJson(FILE_URL, strFile);
		Assert.True(TestHost.runUntil(() => json.isDone && file.isDone));

		Assert.Contains("\"state\":1", json.text);
		// The saved file must equal the package copy byte for byte.
		Assert.Equal(File.ReadAllBytes(TestHost.strPackage + "/assets/res/user/boy.png"), File.ReadAllBytes(strFile));
		// The page IPQuery fetches is expected to contain the loopback address.
		Assert.Contains("127.0.0.1", new IPQuery().getHtml("http://gameserver.cardgame.example/patti/server.json"));
	}

	[Fact]
	public void updateSystemDBTakesTheServersCopyAndFallsBackToThePackage()
	{
		TestHost.init();
		GameServer.Server server = TestHost.startServer();
		YZDatabase.init(null);
		string strServed = Path.Combine(TestHost.runPath, "served");
		Directory.CreateDirectory(strServed);
		File.WriteAllText(Path.Combine(strServed, "system.db"), "from the server");
		string strFilesPath = server.strFilesPath;
		// The server's file folder is pointed at a folder whose system.db is plain text, so the
		// served copy can be told apart from the package one.
		server.strFilesPath = strServed;
		try {
			bool bDone = false;
			YZDatabase.updateSystemDB("cardgame.example", () => bDone = true);
			Assert.True(bDone);
			Assert.Equal("from the server", File.ReadAllText(YZDatabase.getRunPathSystemDB()));

			// For a domain the server does not serve, updateSystemDB falls back to the package's
			// system.db; a null callback is accepted.
			YZDatabase.updateSystemDB("down.example", null);
			Assert.Equal(File.ReadAllBytes(TestHost.strPackage + "/assets/system.db"), File.ReadAllBytes(YZDatabase.getRunPathSystemDB()));
		} finally {
			server.strFilesPath = strFilesPath;
		}
	}
}
