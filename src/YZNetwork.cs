/*
 * Receives socket messages and runs them on the main loop through handlers registered per command
 * ID. Awake sets up the base network client, records the singleton and subscribes onRecvData.
 * OnEnable registers the reconnect and heartbeat commands and the events that show or hide the
 * error widget or restart the socket, and OnDestroy removes them. Incoming messages are queued,
 * broadcasts apart from the rest, and Update handles one per frame. OnApplicationFocus times
 * background stays and raises events on leaving, returning and after a long absence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using LitJson;

public class YZNetwork : AbstractNetCallback {
	
    [NoToLuaAttribute]
	public void init () {
       	
    }

    void Awake () {
        initNetWork();
		_instance = transform.GetComponent<YZNetwork>();
        sclient.callback_onRecvData += new NETWORK_DATA_DELEGATE(onRecvData);
	}

    void OnEnable() {
        regNetworkCmd(Constant.COMM_RECONNECT_DATA, onReconnectCallback);
        regNetworkCmd(Constant.COMM_HEARTBEAN, heartbeatCallback);
        YZEvent.regEvent<System.Action>(103, showNetworkErrorWidget);
        YZEvent.regEvent<System.Action>(YZGlobalEventTypes.kConnectClientSocketSuccess, hideNetworkErrorWidget);
        YZEvent.regEvent<System.Action>(111, reconnectNetwork);
    }

    void OnDestroy() {
        unregNetworkCmd(Constant.COMM_RECONNECT_DATA, onReconnectCallback);
        unregNetworkCmd(Constant.COMM_HEARTBEAN, heartbeatCallback);
        YZEvent.unregEvent<System.Action>(103, showNetworkErrorWidget);
        YZEvent.unregEvent<System.Action>(YZGlobalEventTypes.kConnectClientSocketSuccess, hideNetworkErrorWidget);
        YZEvent.unregEvent<System.Action>(111, reconnectNetwork);
        sclient.callback_onRecvData -= new NETWORK_DATA_DELEGATE(onRecvData);
        _instance = null;
    }

	private static YZNetwork _instance = null;
    /// <summary>
    /// Maps each command ID to a List of handlers; a command key stays in the map until
    /// unregNetworkCmd is called with a null delegate.
    /// </summary>
    private Hashtable mapDelegate = new Hashtable();
    private List<Message> messageList = new List<Message>();
    private List<Message> broadcastList = new List<Message>();

    /// <summary>
    /// Works only after Awake has set the instance; the same delegate is never added twice for one
    /// command, so re-running OnEnable does not duplicate handlers.
    /// </summary>
    public static void regNetworkCmd(int nCmdID, System.Action<JsonData> cmdDelegate) {
        if (_instance == null) {
            YZDebug.Log("YZNetwork instance is null");
            return;
        }
        List<System.Action<JsonData>> list = new List<System.Action<JsonData>>();
        if (_instance.mapDelegate.Contains(nCmdID)) {
            list = (List<System.Action<JsonData>>)_instance.mapDelegate[nCmdID];
        } else {
            _instance.mapDelegate.Add(nCmdID, list);
        }
        if (list.Contains(cmdDelegate))
            return;
        list.Add(cmdDelegate);
    }
    
    /// <summary>
    /// cmdDelegate为空时，清除该命令的所有注册委托
    /// </summary>
    public static void unregNetworkCmd(int nCmdID, System.Action<JsonData> cmdDelegate) {
        if (_instance == null || !_instance.mapDelegate.Contains(nCmdID)) { return; }
        if (cmdDelegate == null) {
            _instance.mapDelegate.Remove(nCmdID);
            return;
        }
        List<System.Action<JsonData>> list = (List<System.Action<JsonData>>)_instance.mapDelegate[nCmdID];
        list.Remove(cmdDelegate);
    }
    
    /// <summary>
    /// Returns 0 without sending when no instance exists; otherwise returns the socket client's
    /// result.
    /// </summary>
    public static int sendNetworkCmd(int nCmdID, Hashtable data) {
        if (_instance != null)
            return _instance.sclient.send(nCmdID, data);
        else
            return 0;
    }
    
    bool bStartDispatch;

    [NoToLuaAttribute]
    public static void startListener(bool bStartDispatch) {
        if (_instance != null) {
            _instance.bStartDispatch = bStartDispatch;
        }
    }

    [NoToLuaAttribute]
    public void onRecvData(Message msg) {
        // Until startListener(true) is called, every message except heartbeats is dropped rather
        // than queued.
        if (!bStartDispatch && msg.nCmdId != Constant.COMM_HEARTBEAN) { return; }
        switch (msg.nCmdId) {
            case Constant.COMM_BROADCAST:
                broadcastList.Add(msg);
                break;
            default:
                messageList.Add(msg);
                break;
        }
    }

    void Update() {
        // Handles at most one message per frame and takes broadcasts only when no normal message
        // waits: with three messages and two broadcasts queued and nothing new arriving, the
        // broadcasts run in the fourth and fifth frames.
        if (messageList.Count > 0) {
            Message msg = messageList[0];
            handlerNetworkMessage(msg);
            // Removed only after handling; handlerNetworkMessage catches exceptions, so a failing
            // handler cannot leave the message at the head of the queue.
            messageList.RemoveAt(0);
        } else if (broadcastList.Count > 0) {
            Message msg = broadcastList[0];
            handlerNetworkMessage(msg);
            broadcastList.RemoveAt(0);
        }
    }

    void handlerNetworkMessage(Message msg) {
        try {
            int nCmdID = msg.nCmdId;
            if (mapDelegate.ContainsKey(nCmdID)) {
                List<System.Action<JsonData>> list = ((List<System.Action<JsonData>>)mapDelegate[nCmdID]);
                for (int i = 0; i < list.Count; i++) {
                    System.Action<JsonData> func = list[i];
                    if (func != null) {
                        // Each handler gets its own getJData call; an exception in one handler
                        // skips the remaining handlers for this message and is only logged.
                        func(msg.getJData());
                    }
                }
            }
        } catch (System.Exception e) {
            YZDebug.LogError("handle network message error!" + e.ToString());
        }
    }

    [NoToLuaAttribute]
    public override void netError () {
        
    }

    long nStopTime = 0;
    bool bOnBackground = false;

    // 用户退到后台再返回的时候，重连网络
    void OnApplicationFocus (bool bHasFocus) {
        if (bHasFocus) {
            long nTimeNow = YZTools.getMSTimeStamp();
            // Times are in milliseconds: after more than 180000 ms (three minutes) away, event 112
            // is raised and the method returns before bOnBackground is cleared.
            if (nStopTime > 0 && nTimeNow - nStopTime > 180000) { // 超时
                YZEvent.pushEvent(112);
                return;
            }
            bOnBackground = false;
            // nStopTime is 0 on the first focus, so this fires then too; after ten seconds away
            // the gap is 10000 ms and event 102 is raised.
            if (nTimeNow - nStopTime > 5) {
                YZEvent.pushEvent(102);
            }
        } else {
            bOnBackground = true;
            nStopTime = YZTools.getMSTimeStamp();
            YZEvent.pushEvent(101);
        }
    }

    [NoToLuaAttribute]
    public static bool isOnBackground() {
        // Reports true, as if in the background, when no instance exists.
        if (_instance != null)
            return _instance.bOnBackground;
        return true;
    }

    void showNetworkErrorWidget() {
        YZDebug.Log("show network error widget!");
        YZWidget widget = YZWidget.getInstance();
        if (widget != null) {
            widget.showNetworkErrorWidget();
        }
    }

    void hideNetworkErrorWidget() {
        YZDebug.Log("hide network error widget!");
        YZWidget widget = YZWidget.getInstance();
        if (widget != null) {
            widget.hideNetworkErrorWidget();
        }
    }

    void reconnectNetwork() {
        SocketClient sclient = SocketClient.GetInstance();
        sclient.start();
    }

    void onReconnectCallback(JsonData data) {
        YZEvent.pushEvent(105);
    }

    [NoToLuaAttribute]
    public static bool isConnect() {
        if (_instance != null)
            return _instance.sclient.isConnect();
        return false;
    }

    void heartbeatCallback(JsonData data) {
        if (data == null || data["code"] == null) {
            return;
        }

    }
}
