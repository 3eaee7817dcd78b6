/*
 * Bridges C# and a native SDK through JSON messages. Outgoing calls wrap a command number and a
 * JSON-encoded Hashtable in SDKData, serialize it, and pass the string to a static Java helper
 * method and to the linked _callSDKFunction. Incoming strings are parsed back into SDKData and
 * routed by msgType through the static dictFunc table, which Awake fills with this component's
 * handlers. Recharge orders go to the game server first, and its reply then triggers the SDK
 * recharge call.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

using LitJson;
using UnityEngine;
using LuaInterface;

public class SDKData
{
	public SDKData() { }
	/// <summary>
	/// msgContent holds the payload as a JSON string, so the outer JSON carries it as an escaped
	/// string field rather than a nested object.
	/// </summary>
	public SDKData(SDKCommand kType, Hashtable data) {
		msgType = (int)kType;
		msgContent = YZTools.mapToJson(data);
	}
	public SDKData(int nType, Hashtable data) {
		msgType = nType;
		msgContent = YZTools.mapToJson(data);
	}

	public int msgType { get; set; }
	public string msgContent { get; set; }
	public string getJsonData() {
		return JsonMapper.ToJson(this);
	}
}

public class YZSdkScript : MonoBehaviour
{
	public enum LOGIN_TYPE { kLoginGuest = 0, kLoginFacebook = 1 }

	[DllImport("__Internal")] private static extern void _callSDKFunction(string strJsonData);

	static string strFunctionName = "callSDKFunction";
	static string strAndroidClassName = "com.syvalio.game.unity.sdk.call.CallAndroidHelper";

	/// <summary>
	/// Maps a command number to its handler; it is static, so it is shared by every instance and
	/// can be read by the static receiveSDKData.
	/// </summary>
	static Dictionary<int, Action<JsonData>> dictFunc = new Dictionary<int, Action<JsonData>>();

	/// <summary>
	/// 调用SDK功能.
	/// </summary>
	public static void callSDKFunction(SDKCommand kType, Hashtable data)
	{
		SDKData sdkData = new SDKData(kType, data);
		string strJsonData = sdkData.getJsonData();
		YZDebug.Log("调用SDK-->" + strJsonData);

		// Both delegates get the same JSON string; the Java side is reached through a static
		// method on the named class, and the AndroidJavaClass is disposed after the call.
		YZTools.androidExecute(() => {
			using (AndroidJavaClass cls = new AndroidJavaClass(strAndroidClassName))
			{
				cls.CallStatic(strFunctionName, strJsonData);
			}
		});

		YZTools.iosExecute(() => {
			_callSDKFunction(strJsonData);
		});
	}

	/// <summary>
	/// iOS/Android接收到SDK数据的通用接口，传递到C#对应处理对象.
	/// </summary>
	public static void receiveSDKData(string strJsonData)
	{
		YZDebug.Log("接收到SDK数据-->" + strJsonData);

		// Parsing happens in two stages: the outer object gives msgType, then msgContent is parsed
		// again as its own JSON.
		SDKData sdkData = JsonMapper.ToObject<SDKData>(strJsonData);

		int nType = sdkData.msgType;
		JsonData data = JsonMapper.ToObject(sdkData.msgContent);
		// Messages whose command has no registered handler are dropped without error.
		if (dictFunc.ContainsKey(nType)) {
			Action<JsonData> func = dictFunc[nType];
			if (func != null) func(data);
		}
	}

	void Awake()
	{
		// The table is static, so it is cleared first; otherwise a second Awake would throw on
		// duplicate keys in Dictionary.Add.
		dictFunc.Clear();
		dictFunc.Add((int)SDKCommand.kCheckForceUpgrade, checkForceUpgradeCallback);
		dictFunc.Add((int)SDKCommand.kLogin, loginCallback);
		dictFunc.Add((int)SDKCommand.kFlushUI, flushUI);

		// OnDestroy removes this same delegate.
		YZNetwork.regNetworkCmd(NetCmd.kCreateRechargeOrder, createRechargeOrderCallback);
	}

	void OnDestroy()
	{
		YZNetwork.unregNetworkCmd(NetCmd.kCreateRechargeOrder, createRechargeOrderCallback);
	}

	void checkForceUpgradeCallback(JsonData data)
	{
		YZEvent.pushEvent(EventType.kForceUpgradeSucceed);
	}

	/// <summary>
	/// 检查是否自动登录.
	/// </summary>
	public static void checkAutoLogin()
	{
		Hashtable hashData = new Hashtable();
		// Passes the first camera's name under receiver; indexing throws if no camera exists.
		hashData.Add("receiver", Camera.allCameras[0].name);
		YZDebug.Log(Camera.allCameras[0].name);
		callSDKFunction(SDKCommand.kCheckAutoLogin, hashData);
	}

	/// <summary>
	/// 弹出登录界面.
	/// </summary>
	public static void login(int nType)
	{
		Hashtable hashData = new Hashtable();
		hashData.Add("host", Constant.SERVER_DOMAIN);
		hashData.Add("loginType", nType);
		// The result comes back through loginCallback, registered under the same kLogin command.
		callSDKFunction(SDKCommand.kLogin, hashData);
	}

	[NoToLua]
	public static void loginCallback(JsonData data)
	{
		YZUserInfo user = YZSingleton<YZUserInfo>.getInstance();
		// Login data is stored only when the user singleton exists, but the success event is
		// pushed either way.
		if (user != null) {
			user.initLoginInfo(data);
			user.setSwitchAccount(false);
		}
		YZEvent.pushEvent(EventType.kLoginSucceed);
	}

	void flushUI(JsonData data)
	{
		// Invoke finds the method by name, so renaming flushUIFinished stops the 0.2 second
		// delayed reply without a compile error.
		Invoke("flushUIFinished", 0.2f);
	}

	void flushUIFinished()
	{
		Hashtable hashData = new Hashtable();
		callSDKFunction(SDKCommand.kFlushUIFinished, hashData);
	}

	/// <summary>
	/// 发送充值订单.
	/// </summary>
	/// <param name = "nAmount">充值金额</param>
	/// <param name = "nType">IAP支付为0，支付宝sdk支付和支付宝wap支付分别为1和2</param>
	public static void createRechargeOrder(int nAmount, int nType)
	{
		YZUserInfo user = YZSingleton<YZUserInfo>.getInstance();

		Hashtable hashData = new Hashtable();
		hashData.Add("uid", user.getUID());
		hashData.Add("amount", nAmount);
		hashData.Add("type", nType);

		// This goes to the game server, not the SDK; the reply arrives in
		// createRechargeOrderCallback.
		YZNetwork.sendNetworkCmd(NetCmd.kCreateRechargeOrder, hashData);
	}

	void createRechargeOrderCallback(JsonData jsonData)
	{
		Hashtable hashData = new Hashtable();
		// Copies amount and type from the server reply into the SDK recharge request.
		hashData.Add("amount", YZTools.getData<int>(jsonData, "amount"));
		hashData.Add("type", YZTools.getData<int>(jsonData, "type"));

		callSDKFunction(SDKCommand.kExecuteRecharge, hashData);
	}

	void shopInfoCallback(JsonData data)
	{

	}
}
