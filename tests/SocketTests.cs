/*
 * Runs SocketClient against the local server and checks how replies are framed and dispatched, the
 * filter on user commands, and the heartbeat and reconnect path. connect sets the user's UID and
 * reconnect token and points the client at the local server. It then restarts the client, waits
 * for event 104 and starts YZNetwork's listener. Each test stops the client in finally so the next
 * connect starts clean.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using GameServer;
using LitJson;
using UnityEngine;
using Xunit;

public class SocketTests
{
	/// <summary>
	/// The socket client connected to the stand-in server, as checkDomainSuccess starts it.
	/// </summary>
	static Server connect(int nUID, string strToken)
	{
		TestHost.init();
		Server server = TestHost.startServer();
		YZGlobal.instance.init();
		YZUserInfo.getInstance().setUID(nUID);
		YZUserInfo.getInstance().setReconnectToken(strToken);
		int nConnected = 0;
		Action onConnected = () => nConnected++;
		YZEvent.regEvent<Action>(104, onConnected);
		Constant.SERVER_IPADDRESS = null;
		Constant.SERVER_IP = "127.0.0.1";
		// The threads of an earlier connection see the stop before the next start clears it.
		SocketClient.GetInstance().stop();
		Thread.Sleep(500);
		SocketClient.GetInstance().start();
		Assert.True(TestHost.runUntil(() => nConnected > 0));
		YZEvent.unregEvent<Action>(104, onConnected);
		YZNetwork.startListener(true);
		return server;
	}

	[Fact]
	public void repliesAreDispatchedOneAFrameWhateverTheReadsThatBroughtThem()
	{
		Server server = connect(0, string.Empty);
		List<string> listGot = new List<string>();
		Action<JsonData> onUser = (data) => listGot.Add((string)data["platuid"]);
		Action<JsonData> onProbe = (data) => listGot.Add((string)data["n"]);
		YZNetwork.regNetworkCmd(1000, onUser);
		YZNetwork.regNetworkCmd(9401, onProbe);
		try {
			Hashtable data = new Hashtable();
			data.Add("platuid", "p42");
			// The server answers command 1000 with user data carrying the platuid that was sent,
			// which onUser records.
			YZNetwork.sendNetworkCmd(1000, data);
			Assert.True(TestHost.runUntil(() => listGot.Count == 1));
			Assert.Equal("p42", listGot[0]);

			// Two frames in one read: one is handled a frame.
			byte[] first = Frame.makeClientFrame(9401, 0, 0, "{\"n\":\"a\"}");
			byte[] second = Frame.makeClientFrame(9401, 0, 0, "{\"n\":\"b\"}");
			byte[] both = new byte[first.Length + second.Length];
			first.CopyTo(both, 0);
			second.CopyTo(both, first.Length);
			server.sendRaw(both);
			// The 600 ms wait lets both frames arrive. The first frame then dispatches only "a",
			// bringing the count to 2 with p42, and the next dispatches "b".
			Thread.Sleep(600);
			TestHost.runFrames(1);
			Assert.Equal(2, listGot.Count);
			TestHost.runFrames(1);
			Assert.Equal("p42,a,b", string.Join(",", listGot));

			// One frame split across two reads.
			byte[] split = Frame.makeClientFrame(9401, 0, 0, "{\"n\":\"whole\"}");
			// The frame is cut after 20 bytes and the rest is sent 400 ms later; the client must
			// keep the partial bytes and dispatch one whole message.
			server.sendRaw(split[..20]);
			Thread.Sleep(400);
			server.sendRaw(split[20..]);
			Assert.True(TestHost.runUntil(() => listGot.Count == 4));
			Assert.Equal("whole", listGot[3]);

			// Quotes, backslashes and control characters in a value reach the server unchanged.
			data["platuid"] = "say \"hi\" C:\\d\n\\u0041";
			YZNetwork.sendNetworkCmd(1000, data);
			Assert.True(TestHost.runUntil(() => listGot.Count == 5));
			Assert.Equal("say \"hi\" C:\\d\n\\u0041", listGot[4]);
			// An int with bytes above 127 converts back from its bytes.
			Assert.Equal(-200, ConvertUtil.coverJavaByteToInt(ConvertUtil.coverIntToBytes(-200), false));
		} finally {
			YZNetwork.unregNetworkCmd(1000, onUser);
			YZNetwork.unregNetworkCmd(9401, onProbe);
			SocketClient.GetInstance().stop();
		}
	}

	[Fact]
	public void userCommandsForAnotherUidAreDropped()
	{
		Server server = connect(4242, "tok");
		List<string> listGot = new List<string>();
		Action<JsonData> onUser = (data) => listGot.Add((string)data["to"]);
		YZNetwork.regNetworkCmd(102, onUser);
		try {
			// The frame for uid 777 is dropped and the one for 4242 delivered. Five more frames
			// make sure the dropped one never arrives late.
			server.sendFrame(102, "{\"to\":\"other\"}", 777);
			server.sendFrame(102, "{\"to\":\"me\"}", 4242);
			Assert.True(TestHost.runUntil(() => listGot.Count > 0));
			TestHost.runFrames(5);
			Assert.Equal("me", string.Join(",", listGot));
		} finally {
			YZNetwork.unregNetworkCmd(102, onUser);
			YZUserInfo.getInstance().clearUID();
			SocketClient.GetInstance().stop();
		}
	}

	[Fact]
	public void heartbeatsKeepTheLinkAndALostServerShowsTheErrorWidgetWhoseButtonReconnects()
	{
		Server server = connect(4242, "tok-4242");
		int nLost = 0;
		string strToken = null;
		Action onLost = () => nLost++;
		Action<JsonData> onReconnected = (data) => strToken = (string)data["token"];
		YZEvent.regEvent<Action>(103, onLost);
		YZNetwork.regNetworkCmd(999, onReconnected);
		try {
			// For 13 s no lost event fires, and meanwhile the server has received command 888.
			Assert.False(TestHost.runUntil(() => nLost > 0, 13f));
			Assert.Contains(888, server.getCommands());
			Assert.True(SocketClient.GetInstance().isConnect());

			// Once the server stops, event 103 fires within 20 s and NetworkErrorWidget opens.
			server.Stop();
			Assert.True(TestHost.runUntil(() => nLost > 0, 20f));
			Assert.True(GameObject.Find("NetworkErrorWidget") != null);

			server.Start();
			strToken = null;
			// A user reads the widget before the click; the loops the heartbeat stopped end first.
			Thread.Sleep(500);
			Assert.Null(LoginHost.execute("click btnSure"));
			Assert.True(TestHost.runUntil(() => strToken != null));
			// The reconnect reply, command 999, carries the token that connect set.
			Assert.Equal("tok-4242", strToken);
			Assert.True(GameObject.Find("NetworkErrorWidget") == null);
		} finally {
			YZEvent.unregEvent<Action>(103, onLost);
			YZNetwork.unregNetworkCmd(999, onReconnected);
			YZUserInfo.getInstance().clearUID();
			SocketClient.GetInstance().stop();
			// The server was stopped and restarted above, so it is started again through TestHost
			// for the later tests.
			TestHost.startServer();
		}
	}
}
