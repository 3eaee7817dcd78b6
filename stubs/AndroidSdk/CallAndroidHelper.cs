// Stand-in for the phone's native SDK (sign-in and billing) that the game reaches through AndroidJavaClass.
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;

namespace com.syvalio.game.unity.sdk.call
{
	/// <summary>
	/// Takes the envelope {"msgType":N,"msgContent":"&lt;json text&gt;"} and answers through
	/// UnitySendMessage(receiver, "receiveSDKData", envelope), receiver being the object named by
	/// the last kCheckAutoLogin.
	/// </summary>
	public class CallAndroidHelper
	{
		// msgType values, as SDKCommand numbers them.
		const int kCheckAutoLogin = 0;
		const int kLogin = 1;
		const int kFlushUIFinished = 12;
		const int kCheckForceUpgrade = 800;
		const int kExecuteRecharge = 1300;

		const string strMethod = "receiveSDKData";
		const string strAppVersion = "1.0.0";
		const string strModel = "StandIn Phone";

		static string strReceiver = null;
		static object lockObj = new object();

		/// <summary>
		/// The msgType of every call received, in order (for the host and the tests only).
		/// </summary>
		public static List<string> listCalls = new List<string>();

		public static void callSDKFunction(string strJson)
		{
			UnityEngine.Debug.Log("SDK: call " + strJson);

			int nType;
			Dictionary<string, string> mapContent;
			if (!parseEnvelope(strJson, out nType, out mapContent)) {
				UnityEngine.Debug.Log("SDK: bad envelope, ignored");
				return;
			}
			lock (lockObj) {
				listCalls.Add(nType.ToString());
			}

			switch (nType) {
				case kCheckAutoLogin:
					checkAutoLogin(mapContent);
					break;
				case kLogin:
					login(mapContent);
					break;
				case kExecuteRecharge:
					executeRecharge(mapContent);
					break;
				case kFlushUIFinished:
					UnityEngine.Debug.Log("SDK: flush UI finished");
					break;
				default:
					UnityEngine.Debug.Log("SDK: msgType " + nType + " not handled, ignored");
					break;
			}
		}

		/// <summary>Remembers the receiver and says no upgrade is needed.</summary>
		static void checkAutoLogin(Dictionary<string, string> mapContent)
		{
			string strName = getValue(mapContent, "receiver");
			if (strName.Length > 0) {
				strReceiver = strName;
			}
			Dictionary<string, string> mapAnswer = new Dictionary<string, string>();
			mapAnswer["upgrade"] = "0";
			mapAnswer["force"] = "0";
			mapAnswer["version"] = strAppVersion;
			answer(kCheckForceUpgrade, mapAnswer);
		}

		/// <summary>Answers the login info for loginType "0" (guest) or "1" (Facebook).</summary>
		static void login(Dictionary<string, string> mapContent)
		{
			string strLoginType = getValue(mapContent, "loginType");
			if (strLoginType.Length == 0) strLoginType = "0";
			string strHost = getValue(mapContent, "host");
			if (strHost.Length == 0) strHost = "cardgame.example";
			string strDeviceID = makeDeviceID();

			Dictionary<string, string> mapAnswer = new Dictionary<string, string>();
			if (strLoginType == "1") {
				// A made-up Facebook-style account: a numeric id, a name and a picture address on the game's host.
				string strFbID = "10" + (hash("facebook:" + strDeviceID) % 10000000000000UL).ToString("D13");
				mapAnswer["platuid"] = strFbID;
				mapAnswer["cid"] = strFbID;
				mapAnswer["name"] = "Alex Chen";
				mapAnswer["sex"] = "1";
				mapAnswer["faceImg"] = "http://gameserver." + strHost + "/patti/game_test/faces/fb_" + strFbID + ".png";
			} else {
				string strGuestID = "guest_" + strDeviceID;
				mapAnswer["platuid"] = strGuestID;
				mapAnswer["cid"] = strGuestID;
				mapAnswer["name"] = "Guest" + (hash(strDeviceID) % 10000UL).ToString("D4");
				mapAnswer["sex"] = "0";
				mapAnswer["faceImg"] = string.Empty;
			}
			mapAnswer["plat"] = strLoginType;
			mapAnswer["appVersion"] = strAppVersion;
			mapAnswer["driverid"] = strDeviceID;
			mapAnswer["model"] = strModel;
			mapAnswer["ssid"] = string.Empty;
			answer(kLogin, mapAnswer);
		}

		/// <summary>No billing here: every order comes back unpaid.</summary>
		static void executeRecharge(Dictionary<string, string> mapContent)
		{
			Dictionary<string, string> mapAnswer = new Dictionary<string, string>();
			mapAnswer["paid"] = "0";
			mapAnswer["amount"] = getValue(mapContent, "amount");
			mapAnswer["type"] = getValue(mapContent, "type");
			mapAnswer["msg"] = "billing not available";
			answer(kExecuteRecharge, mapAnswer);
		}

		static void answer(int nType, Dictionary<string, string> mapContent)
		{
			Dictionary<string, object> mapEnvelope = new Dictionary<string, object>();
			mapEnvelope["msgType"] = nType;
			mapEnvelope["msgContent"] = JsonMapper.ToJson(mapContent);
			string strAnswer = JsonMapper.ToJson(mapEnvelope);

			string strTo = strReceiver;
			if (string.IsNullOrEmpty(strTo)) {
				UnityEngine.Debug.Log("SDK: no receiver yet, answer dropped " + strAnswer);
				return;
			}
			UnityEngine.Debug.Log("SDK: answer " + strTo + " " + strAnswer);
			UnityEngine.UnityPlayer.UnitySendMessage(strTo, strMethod, strAnswer);
		}

		/// <summary>Reads msgType and the msgContent object; an empty msgContent gives an empty map.</summary>
		static bool parseEnvelope(string strJson, out int nType, out Dictionary<string, string> mapContent)
		{
			nType = -1;
			mapContent = new Dictionary<string, string>();
			try {
				JsonData data = JsonMapper.ToObject(strJson);
				if (!data.IsObject || !data.ContainsKey("msgType")) {
					return false;
				}
				nType = int.Parse(data["msgType"].ToString());
				string strContent = data.ContainsKey("msgContent") && data["msgContent"] != null ? data["msgContent"].ToString() : string.Empty;
				if (strContent.Trim().Length == 0) {
					return true;
				}
				JsonData content = JsonMapper.ToObject(strContent);
				if (content.IsObject) {
					foreach (string strKey in content.Keys) {
						JsonData value = content[strKey];
						mapContent[strKey] = value == null ? string.Empty : value.ToString();
					}
				}
				return true;
			} catch (Exception ex) {
				UnityEngine.Debug.Log("SDK: " + ex.Message);
				return false;
			}
		}

		static string getValue(Dictionary<string, string> mapContent, string strKey)
		{
			string strValue;
			return mapContent.TryGetValue(strKey, out strValue) && strValue != null ? strValue : string.Empty;
		}

		/// <summary>A stable Android-style device id (16 hex digits) for this machine and user.</summary>
		static string makeDeviceID()
		{
			return hash("device:" + Environment.MachineName + ":" + Environment.UserName).ToString("x16");
		}

		static ulong hash(string strText)
		{
			ulong nHash = 14695981039346656037UL;
			foreach (byte b in Encoding.UTF8.GetBytes(strText)) {
				nHash = (nHash ^ b) * 1099511628211UL;
			}
			return nHash;
		}
	}
}
