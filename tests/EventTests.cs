/*
 * YZEvent hands pushed events to handlers on the main thread. A push from any thread is held until
 * the next frame of a YZEvent component. It then goes only to handlers registered for that id
 * whose delegate type fits the pushed arguments. The last test checks that ids defined in
 * different classes agree where they must and do not collide elsewhere.
 */
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class EventTests
{
	[Fact]
	public void pushFromAnotherThreadReachesItsHandlerInTheNextUpdate()
	{
		TestHost.init();
		GameObject go = new GameObject("events");
		go.AddComponent<YZEvent>();
		string strGot = null;
		int nPlain = 0;
		Action<string> handler = (str) => strGot = str;
		Action plain = () => nPlain++;
		YZEvent.regEvent<Action<string>>(9001, handler);
		YZEvent.regEvent<Action>(9001, plain);

		Thread thread = new Thread(() => YZEvent.pushEvent(9001, "from thread"));
		thread.Start();
		thread.Join();
		// Join ensures the push has been made, yet nothing has run, because delivery waits for a
		// frame.
		Assert.Null(strGot);

		TestHost.runFrames(1);
		Assert.Equal("from thread", strGot);
		// The handler that takes no string does not fit the pushed argument.
		Assert.Equal(0, nPlain);

		// A push with no argument reaches only the Action handler.
		YZEvent.pushEvent(9001);
		TestHost.runFrames(1);
		Assert.Equal(1, nPlain);

		YZEvent.unregEvent<Action<string>>(9001, handler);
		YZEvent.unregEvent<Action>(9001, plain);
		// Once both handlers are unregistered, a push changes nothing.
		YZEvent.pushEvent(9001, "gone");
		TestHost.runFrames(1);
		Assert.Equal("from thread", strGot);
	}

	[Fact]
	public void twoArgumentsReachOnlyHandlersOfThoseTypes()
	{
		TestHost.init();
		GameObject go = new GameObject("events");
		go.AddComponent<YZEvent>();
		float fGot = -1f;
		int nWrong = 0;
		Action<string, float> handler = (str, f) => fGot = f;
		Action<float, string> wrong = (f, str) => nWrong++;
		YZEvent.regEvent<Action<string, float>>(9002, handler);
		// Same id with the argument types swapped: a string,float push must reach only the
		// Action<string,float> handler.
		YZEvent.regEvent<Action<float, string>>(9002, wrong);

		YZEvent.pushEvent<string, float>(9002, "{0}%", 0.5f);
		TestHost.runFrames(1);

		Assert.Equal(0.5f, fGot);
		Assert.Equal(0, nWrong);
		YZEvent.unregEvent<Action<string, float>>(9002, handler);
		YZEvent.unregEvent<Action<float, string>>(9002, wrong);
	}

	[Fact]
	public void idsJoinWhatPushesToWhatListens()
	{
		// Aliases kept in different classes must hold the same numbers, so the code that pushes an
		// event and the code that listens for it meet.
		Assert.Equal(EventType.kLoginSucceed, YZGlobalEventTypes.kLoginSuccess);
		Assert.Equal(EventType.kForceUpgradeSucceed, YZGlobalEventTypes.kNoNeedForceUpgrade);
		Assert.Equal(104, YZGlobalEventTypes.kConnectClientSocketSuccess);
		Assert.Equal(EventID.EV_REQUEST_ERROR, YZGlobalEventTypes.kDownLoadFailed);
		Assert.Equal(Constant.COMM_CREATE_RECHARGE_ORDER, NetCmd.kCreateRechargeOrder);

		int[] ids = {
			EventID.EV_REQUEST_ERROR, EventID.EV_LANGUAGE_CHANGE, EventType.kForceUpgradeSucceed, EventType.kLoginSucceed,
			YZGlobalEventTypes.kOpenLoginScene, YZGlobalEventTypes.kCloseLoginWidget, YZGlobalEventTypes.kCheckDomainSuccess,
			YZGlobalEventTypes.kCheckDomainFailed, YZGlobalEventTypes.kServerBeenClosed, YZGlobalEventTypes.kSetProgress,
			101, 102, 103, 104, 105, 111, 112, 119,
		};
		// A hash set drops duplicates, so equal counts mean every id in the list is distinct.
		Assert.Equal(ids.Length, new System.Collections.Generic.HashSet<int>(ids).Count);
	}
}
