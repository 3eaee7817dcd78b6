/*
 * Starts the Lua runtime as the program does and checks what scripts can reach: C# classes,
 * components, enums, network commands and delegates. It also checks the lifecycle calls that
 * YZLuaBehaviour, YZLuaSwitchPrefab and YZPush pass on to Lua modules. PROBE is a module that
 * records each call it gets in the global calls table, and calls() joins that table into one comma
 * list.
 */
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
	/// <summary>
	/// Update records only when the last entry is not already Update, so a run of frames shows as
	/// one Update and the expected lists do not depend on frame counts.
	/// </summary>
	const string PROBE = @"
TestProbe = {}
TestProbe.__index = TestProbe
calls = {}
local function note(name) calls[#calls + 1] = name end
function TestProbe:New(mono, go, tf) return setmetatable({ go = go }, self) end
function TestProbe:Awake(tf) note('Awake') end
function TestProbe:Start() note('Start') end
function TestProbe:Update() if calls[#calls] ~= 'Update' then note('Update') end end
function TestProbe:OnEnable() note('OnEnable') end
function TestProbe:OnDisable() note('OnDisable') end
function TestProbe:OnDestroy() note('OnDestroy') end
function TestProbe:OnShow(n) note('OnShow' .. n) end
function TestProbe:OnCreateWidget(names, tabs, prefabs) note('OnCreateWidget') created = names end
function TestProbe:Hello(a, b) note('Hello ' .. a .. ' ' .. b) end
return TestProbe
";

	/// <summary>
	/// The Lua runtime as the program starts it, once extraction has filled the run folder's
	/// Lua/, with a probe module beside the package's.
	/// </summary>
	static LuaState startLua()
	{
		TestHost.init();
		// The package's Lua files are copied one by one into LuaConst.luaDir, and the probe module
		// is written beside them.
		Directory.CreateDirectory(LuaConst.luaDir);
		foreach (string strFile in Directory.GetFiles(TestHost.strPackage + "/assets/Lua")) {
			TestHost.extract("Lua/" + Path.GetFileName(strFile));
		}
		File.WriteAllText(Path.Combine(LuaConst.luaDir, "TestProbe.lua"), PROBE);
		YZGlobal.instance.init();
		YZLuaManager.startLuaManager();
		// Emptied again after startup so each test's record starts from nothing.
		LuaState.mainState.DoString("calls = {}");
		return LuaState.mainState;
	}

	static string calls(LuaState lua)
	{
		return (string)lua.DoString("return table.concat(calls, ',')")[0];
	}

	[Fact]
	public void scriptsReachEveryKindOfBinding()
	{
		LuaState lua = startLua();
		GameObject go = new GameObject("imgHead");
		UITexture texture = go.AddComponent<UITexture>();
		lua["head"] = go.AddComponent<YZHead>();
		lua["net"] = GameObject.Find("_Global").GetComponent<YZNetwork>();
		GameObject goRes = new GameObject("imgRes");
		UITexture texRes = goRes.AddComponent<UITexture>();
		YZNetworkResource res = goRes.AddComponent<YZNetworkResource>();
		// texHead is private; it is set by reflection to the UITexture on the same object so that
		// load has a target.
		typeof(YZNetworkResource).GetField("texHead", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(res, texRes);
		lua["res"] = res;
		TestHost.extract("res/user/boy.png");
		YZNetwork.startListener(true);

		// The chunk returns nine values, and results holds them in the same order.
		object[] results = lua.DoString(@"
			local domain = Constant.SERVER_DOMAIN
			Constant.SERVER_DOMAIN = 'lua.example'
			got = nil
			YZNetwork.regNetworkCmd(9301, function(data) got = data end)
			head:load('boy', '')
			res:load('res/user/boy.png', { x = 2, y = 2, z = 1 })
			net:initNetWork()
			local w = LitJson.JsonWriter.New()
			w:WriteObjectStart() w:WritePropertyName('a') w:Write(1) w:WriteObjectEnd()
			local ok, err = pcall(YZTools.toLocalUnit, 'abc')
			return YZTools.toLocalUnit(12345678), domain, YZWidget.getInstance() ~= nil,
				MusicType.kHall == MusicType.IntToEnum(0), YZString.STR_BUTTON_OK, w:ToString(),
				tostring(System.ApplicationException.New('lua failed')), ok, tostring(err)");

		// 12,345,678 divided by ten million is 1.2345678, shown to two places as 1.23 with the Cr
		// suffix.
		Assert.Equal("1.23Cr", results[0]);
		Assert.Equal("cardgame.example", results[1]);
		// A write from Lua to Constant.SERVER_DOMAIN is seen by C#; the value is put back right
		// after.
		Assert.Equal("lua.example", Constant.SERVER_DOMAIN);
		Constant.SERVER_DOMAIN = "cardgame.example";
		Assert.Equal(true, results[2]);
		Assert.Equal(true, results[3]);
		Assert.Equal("ok", results[4]);
		Assert.Equal("{\"a\":1}", results[5]);
		Assert.Contains("lua failed", (string)results[6]);
		// pcall with 'abc' fails: ok is false and the error text says a number was expected.
		Assert.Equal(false, results[7]);
		Assert.Contains("number expected", (string)results[8]);

		// The message for 9301 reaches the Lua handler on the next frame as JsonData.
		GameObject.Find("_Global").GetComponent<YZNetwork>().onRecvData(new Message(9301, 1, "{\"msg\":\"to lua\"}"));
		TestHost.runFrames(1);
		Assert.Equal("to lua", (string)((LitJson.JsonData)lua["got"])["msg"]);
		Assert.Equal("boy.png", texture.mainTexture.name);
		// The resource loads later, within 2 s, and the object's scale comes from the x, y and z
		// of the table.
		Assert.True(TestHost.runUntil(() => texRes.mainTexture != null, 2f));
		Assert.Equal(new Vector3(2f, 2f, 1f), goRes.transform.localScale);

		// Lua adds to and removes from a C# delegate field with + and -. handleCallback, invoked
		// by reflection between the two, must reach onRecv.
		lua.DoString("function onRecv(msg) recv = true end Constant.callback_onRecvData = Constant.callback_onRecvData + onRecv");
		typeof(Constant).GetMethod("handleCallback", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(SocketClient.GetInstance(), new object[] { new Message(9302, 1, "{}") });
		lua.DoString("Constant.callback_onRecvData = Constant.callback_onRecvData - onRecv");
		Assert.Equal(true, lua["recv"]);
		object[] sdk = lua.DoString("return tostring(SDKDataType.kReady), tostring(SDKDataType.kNoUpdateApkCallback), SDKCommand.kReady == nil");
		// Enum values turn into their names, and SDKCommand has no kReady member, so it reads as
		// nil.
		Assert.Equal(new object[] { "kReady", "kNoUpdateApkCallback", true }, sdk);
	}

	[Fact]
	public void behavioursCallTheirModulesLifecycle()
	{
		LuaState lua = startLua();
		GameObject go = new GameObject("TestProbe");
		go.AddComponent<YZLuaBehaviour>();
		// Two frames give Awake, OnEnable, Start and Update. Deactivating gives OnDisable and
		// reactivating gives OnEnable. Destroy takes effect at the end of the frame, so that
		// frame's Update comes before OnDisable and OnDestroy.
		TestHost.runFrames(2);
		go.SetActive(false);
		go.SetActive(true);
		Object.Destroy(go);
		TestHost.runFrames(1);
		Assert.Equal("Awake,OnEnable,Start,Update,OnDisable,OnEnable,Update,OnDisable,OnDestroy", calls(lua));

		lua.DoString("calls = {}");
		GameObject goSwitch = new GameObject("switch");
		// The object stays inactive while the private fields are set by reflection, so they are in
		// place when activation runs Awake.
		goSwitch.SetActive(false);
		YZLuaSwitchPrefab prefab = goSwitch.AddComponent<YZLuaSwitchPrefab>();
		typeof(YZLuaSwitchPrefab).GetField("strLuaFile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(prefab, "TestProbe");
		typeof(YZLuaSwitchPrefab).GetField("strItemName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(prefab, "item");
		goSwitch.SetActive(true);
		prefab.show(2);
		// show(2) reaches OnShow with 2 and then OnCreateWidget, whose first argument lists the
		// item name under key "1".
		Assert.Equal("Awake,OnEnable,OnShow2,OnCreateWidget", calls(lua));
		Assert.Equal("item", (string)((LitJson.JsonData)lua["created"])["1"]);

		// G_Push's Update and OnDestroy are replaced before YZPush is added, so its calls are
		// recorded.
		lua.DoString("calls = {} function G_Push:Update() calls[#calls + 1] = 'push Update' end function G_Push:OnDestroy() calls[#calls + 1] = 'push OnDestroy' end");
		GameObject goPush = new GameObject("push");
		goPush.AddComponent<YZPush>();
		TestHost.runFrames(1);
		Object.Destroy(goPush);
		TestHost.runFrames(1);
		Assert.Contains("push Update", calls(lua));
		Assert.EndsWith("push OnDestroy", calls(lua));
	}

	[Fact]
	public void callMethodPassesTwoArgumentsWithTheModuleAsSelf()
	{
		LuaState lua = startLua();
		lua.Require("TestProbe");
		// TestProbe is passed as self, so Hello gets a = 1 and b = "two".
		YZLuaManager.getInstance().CallMethod("TestProbe", "Hello", 1, "two");
		Assert.Equal("Hello 1 two", calls(lua));
	}
}
