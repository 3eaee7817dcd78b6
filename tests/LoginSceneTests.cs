/*
 * Runs the login scene that LoginHost builds, end to end against the local server, and drives it
 * through LoginHost.execute commands such as clicks, typing and focus changes. startScene resets
 * the socket client and the logged-in user, builds the scene and waits for kOpenLoginScene. status
 * and confirmText read the status label and the confirm dialog's text. Server flags such as
 * bMaintenance and bAnswerUserData change the server's answers and are restored in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.syvalio.game.unity.sdk.call;
using UnityEngine;
using Xunit;

public class LoginSceneTests
{
	/// <summary>
	/// The login scene as the host example builds it, run until it opens the login UI.
	/// </summary>
	static void startScene(bool bFreshRunFolder = false, bool bUntilOpen = true)
	{
		TestHost.init();
		TestHost.startServer();
		// Stopping the socket and waiting half a second lets the threads of an earlier connection
		// end before the scene connects again.
		SocketClient.GetInstance().stop();
		System.Threading.Thread.Sleep(500);
		YZUserInfo.getInstance().clearUID();
		if (bFreshRunFolder) {
			// A new run folder makes the scene extract everything from scratch.
			LoginHost.setPaths(TestHost.strPackage, TestHost.newRunFolder());
		}
		int nOpened = 0;
		Action onOpen = () => nOpened++;
		YZEvent.regEvent<Action>(YZGlobalEventTypes.kOpenLoginScene, onOpen);
		LoginHost.buildScene();
		// With bUntilOpen false the caller waits for something else, such as a maintenance dialog
		// shown before the login UI.
		if (bUntilOpen) {
			Assert.True(TestHost.runUntil(() => nOpened > 0, 15f));
		}
		YZEvent.unregEvent<Action>(YZGlobalEventTypes.kOpenLoginScene, onOpen);
	}

	static string status()
	{
		return LoginHost.find("labStatus").GetComponent<UILabel>().text;
	}

	static string confirmText()
	{
		GameObject go = GameObject.Find("ConfirmWidget");
		// Null when no confirm dialog is open.
		return go == null ? null : go.transform.FindChild("labContent").GetComponent<UILabel>().text;
	}

	[Fact]
	public void startRunsTheChainUpToTheLoginButtonsAndTheHallMusic()
	{
		startScene(true);

		Assert.True(File.Exists(TestHost.runPath + "/assets/system.db"));
		// The platform helper records each command as its number in string form.
		Assert.Contains(((int)SDKCommand.kCheckAutoLogin).ToString(), CallAndroidHelper.listCalls);
		Assert.Equal("cardgame.example", Constant.SERVER_DOMAIN);
		Assert.True(SocketClient.GetInstance().isConnect());
		Assert.True(File.Exists(TestHost.runPath + "/assets/Lua/startLua.lua"));
		Assert.NotNull(LoginHost.find("LoginScene").GetComponent<YZLuaBehaviour>().getLuaObject());
		Assert.True(GameObject.Find("btnGuest") != null);
		Assert.True(GameObject.Find("btnFacebook") != null);
		// GameObject.Find sees only active objects, so btnLogin is at most hidden at this point.
		Assert.True(GameObject.Find("btnLogin") == null);
		// The looping hall music is reported as a shown line.
		Assert.True(TestHost.runUntil(() => TestHost.shown("[audio] play hall (loop)"), 3f));
	}

	[Fact]
	public void extractionFillsTheRunFolderWithProgressAndLeavesUserDbAlone()
	{
		string strRun = TestHost.newRunFolder();
		Directory.CreateDirectory(strRun + "/assets");
		// A local user.db newer than the package's, which YZDatabase.init keeps.
		File.Copy(TestHost.strPackage + "/assets/user.db", strRun + "/assets/user.db");
		// Pooling=False closes the file on dispose, so nothing holds user.db while the scene
		// starts.
		using (Microsoft.Data.Sqlite.SqliteConnection conn = new Microsoft.Data.Sqlite.SqliteConnection("data source=" + strRun + "/assets/user.db;Pooling=False")) {
			conn.Open();
			Microsoft.Data.Sqlite.SqliteCommand cmd = conn.CreateCommand();
			cmd.CommandText = "update dbver set ver = 5";
			cmd.ExecuteNonQuery();
		}
		byte[] userDB = File.ReadAllBytes(strRun + "/assets/user.db");
		LoginHost.setPaths(TestHost.strPackage, strRun);
		List<float> listProgress = new List<float>();
		Action<string, float> onProgress = (strFormat, f) => listProgress.Add(f);
		YZEvent.regEvent<Action<string, float>>(YZGlobalEventTypes.kSetProgress, onProgress);
		try {
			startScene();
		} finally {
			YZEvent.unregEvent<Action<string, float>>(YZGlobalEventTypes.kSetProgress, onProgress);
		}

		// Each files.txt line is a name and its MD5 separated by '|'. Every extracted file except
		// user.db must match.
		string[] lines = File.ReadAllLines(TestHost.strPackage + "/assets/files.txt");
		foreach (string strLine in lines) {
			string[] parts = strLine.Split('|');
			if (parts[0] != "user.db") {
				Assert.Equal(parts[1], YZTools.md5file(strRun + "/assets/" + parts[0]));
			}
		}
		// There is one progress event per listed file, starting at 0 and ending higher.
		Assert.Equal(lines.Length, listProgress.Count);
		Assert.Equal(0f, listProgress[0]);
		Assert.True(listProgress[lines.Length - 1] > listProgress[0]);
		// The status label shows the extraction text while files are copied.
		Assert.True(TestHost.shown("[ui] labStatus: 正在解壓文件"));
		// The local user.db, at version 5, is newer than the package's, so its bytes stay as they
		// were.
		Assert.Equal(userDB, File.ReadAllBytes(strRun + "/assets/user.db"));
	}

	[Fact]
	public void discoveryShowsTheMaintenanceMessageOrNoNetworkAndRetries()
	{
		GameServer.Server server = TestHost.startServer();
		server.bMaintenance = true;
		server.strMaintenanceMsg = "back at noon";
		try {
			startScene(false, false);
			// The maintenance message arrives as the confirm dialog's text.
			Assert.True(TestHost.runUntil(() => confirmText() == "back at noon"));
			server.bMaintenance = false;
			// With the domain removed, the retry from btnSure finds no server and shows the
			// network error text.
			server.removeDomain("cardgame.example");
			TestHost.runFrames(1);
			LoginHost.execute("click btnSure");
			Assert.True(TestHost.runUntil(() => confirmText() == "當前網絡狀態較差，請檢查您的網絡設置後重試!"));

			server.addDomain("cardgame.example");
			TestHost.runFrames(1);
			LoginHost.execute("click btnSure");
			// Once the domain is back, the retry connects and the dialog closes.
			Assert.True(TestHost.runUntil(() => SocketClient.GetInstance().isConnect() && confirmText() == null));
			// The connect starts its loops after this; the next test's stop must come after them.
			System.Threading.Thread.Sleep(500);
			Assert.Equal("cardgame.example", Constant.SERVER_DOMAIN);
		} finally {
			server.bMaintenance = false;
			// The domain is re-added only if the test stopped before doing so.
			if (!server.getDomains().Contains("cardgame.example")) {
				server.addDomain("cardgame.example");
			}
		}
	}

	[Fact]
	public void guestAndFacebookLoginGetTheUserData()
	{
		startScene();
		LoginHost.execute("click btnGuest");
		Assert.True(TestHost.runUntil(() => status() == "正在進入中..."));
		// Guest login gives a platform UID starting with guest_. The second login then sets
		// platform ID "1" and a UID without that prefix.
		Assert.StartsWith("guest_", YZUserInfo.getInstance().getPlatUID());

		LoginHost.execute("click btnFacebook");
		Assert.True(TestHost.runUntil(() => YZUserInfo.getInstance().getPlatID() == "1"));
		Assert.True(TestHost.runUntil(() => status() == "正在進入中..."));
		Assert.DoesNotContain("guest_", YZUserInfo.getInstance().getPlatUID());
	}

	[Fact]
	public void accountLoginTakesTheTypedAccount()
	{
		startScene();
		// Each command is expected to return null. The typed account is the platform UID right
		// after the click, before any frame runs.
		Assert.Null(LoginHost.execute("type iptAccount ravi"));
		Assert.Null(LoginHost.execute("click btnLogin"));
		Assert.Equal("ravi", YZUserInfo.getInstance().getPlatUID());
		Assert.True(TestHost.runUntil(() => status() == "正在進入中..."));
	}

	[Fact]
	public void userDataTimeoutShowsAConfirmWhoseRetryAsksAgain()
	{
		GameServer.Server server = TestHost.startServer();
		startScene();
		// With user data withheld, the client gives up within 10 s and shows the failure dialog.
		// Its btnSure retries once the server answers again.
		server.bAnswerUserData = false;
		try {
			LoginHost.execute("click btnGuest");
			Assert.True(TestHost.runUntil(() => confirmText() == "初始化玩家信息失敗!", 10f));
			server.bAnswerUserData = true;
			LoginHost.execute("click btnSure");
			Assert.True(TestHost.runUntil(() => status() == "正在進入中..."));
		} finally {
			server.bAnswerUserData = true;
		}
	}

	[Fact]
	public void goingToTheBackgroundAndBackRaises101Then102()
	{
		startScene();
		List<int> listGot = new List<int>();
		Action onBack = () => listGot.Add(101);
		Action onFront = () => listGot.Add(102);
		YZEvent.regEvent<Action>(101, onBack);
		YZEvent.regEvent<Action>(102, onFront);
		try {
			LoginHost.execute("focus off");
			TestHost.runFrames(1);
			// Going to the background and coming back, 20 ms apart, must raise 101 and then 102 in
			// that order.
			System.Threading.Thread.Sleep(20);
			LoginHost.execute("focus on");
			TestHost.runFrames(1);
			Assert.Equal(new int[] { 101, 102 }, listGot.ToArray());
		} finally {
			YZEvent.unregEvent<Action>(101, onBack);
			YZEvent.unregEvent<Action>(102, onFront);
		}
	}

	[Fact]
	public void rechargeOrderReachesBillingWithTheServersAmountAndFlushUIIsAnswered()
	{
		startScene();
		LoginHost.execute("click btnGuest");
		Assert.True(TestHost.runUntil(() => status() == "正在進入中..."));
		List<string> listLog = new List<string>();
		// The handler and the assertion both touch listLog, so each holds its lock.
		Application.LogCallback onLog = (strText, strStack, kType) => { lock (listLog) listLog.Add(strText); };
		Application.logMessageReceived += onLog;
		CallAndroidHelper.listCalls.Clear();
		try {
			YZSdkScript.createRechargeOrder(500, 1);
			Assert.True(TestHost.runUntil(() => CallAndroidHelper.listCalls.Contains("1300")));
			lock (listLog) {
				// The amount and type appear as escaped string values inside the logged message of
				// command 1300.
				Assert.Contains(listLog, (s) => s.Contains("\"msgType\":1300") && s.Contains("\\\"amount\\\":\\\"500\\\"") && s.Contains("\\\"type\\\":\\\"1\\\""));
			}

			// A message with the unknown type 4242, sent first, must not stop 1200 from being
			// handled.
			UnityPlayer.UnitySendMessage("Main Camera", "receiveSDKData", "{\"msgType\":4242,\"msgContent\":\"{}\"}");
			UnityPlayer.UnitySendMessage("Main Camera", "receiveSDKData", "{\"msgType\":1200,\"msgContent\":\"{}\"}");
			// After 2 frames of 0.05 s (0.1 s) the "12" call has not been made. After 4 more
			// frames (0.3 s in all) it has.
			TestHost.runFrames(2, 0.05f);
			Assert.DoesNotContain("12", CallAndroidHelper.listCalls);
			TestHost.runFrames(4, 0.05f);
			Assert.Contains("12", CallAndroidHelper.listCalls);
		} finally {
			Application.logMessageReceived -= onLog;
		}
	}
}
