/*
 * Fills the Lua state with the wrap classes. Global ones are registered first, then the LitJson,
 * LuaInterface and System modules, each opened and closed in turn.
 */
using System;
using LuaInterface;

/// <summary>
/// Registers every *Wrap class with the Lua state, each in the module its namespace names:
/// LitJson.*, LuaInterface.*, System.*, the rest global.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		// The null module is the global table, and the named modules below open inside it. Every
		// BeginModule needs a matching EndModule; the last one closes this call.
		L.BeginModule(null);
		AbstractNetCallbackWrap.Register(L);
		ConstantWrap.Register(L);
		MusicTypeWrap.Register(L);
		NewTipsTypeWrap.Register(L);
		SDKCommandWrap.Register(L);
		SDKDataTypeWrap.Register(L);
		YZHeadWrap.Register(L);
		YZLuaBehaviourWrap.Register(L);
		YZNetworkResourceWrap.Register(L);
		YZNetworkWrap.Register(L);
		YZPushWrap.Register(L);
		YZSdkScriptWrap.Register(L);
		YZSingleton_YZUserInfoWrap.Register(L);
		YZStringWrap.Register(L);
		YZToolsWrap.Register(L);
		YZWidgetWrap.Register(L);
		L.BeginModule("LitJson");
		LitJson_JsonMockWrapperWrap.Register(L);
		LitJson_JsonReaderWrap.Register(L);
		LitJson_JsonTokenWrap.Register(L);
		LitJson_JsonTypeWrap.Register(L);
		LitJson_JsonWriterWrap.Register(L);
		L.EndModule();
		L.BeginModule("LuaInterface");
		LuaInterface_EventObjectWrap.Register(L);
		LuaInterface_LuaConstructorWrap.Register(L);
		LuaInterface_LuaFieldWrap.Register(L);
		LuaInterface_LuaMethodWrap.Register(L);
		L.EndModule();
		L.BeginModule("System");
		System_ApplicationExceptionWrap.Register(L);
		L.EndModule();
		// Closes the global module opened at the top.
		L.EndModule();
	}
}
