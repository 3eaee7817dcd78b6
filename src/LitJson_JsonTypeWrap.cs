/*
 * Gives Lua read-only access to the LitJson.JsonType enum in the same way as the JsonToken
 * binding. Register builds an enum table of getters plus IntToEnum, then hooks this type's checker
 * and pusher into TypeTraits and StackTraits for use by generic marshalling code.
 */
using System;
using LuaInterface;

public class LitJson_JsonTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(LitJson.JsonType));
		L.RegVar("None", get_None, null);
		L.RegVar("Object", get_Object, null);
		L.RegVar("Array", get_Array, null);
		L.RegVar("String", get_String, null);
		L.RegVar("Int", get_Int, null);
		L.RegVar("Long", get_Long, null);
		L.RegVar("Double", get_Double, null);
		L.RegVar("Boolean", get_Boolean, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These assignments run after EndEnum and overwrite any earlier hook stored for JsonType,
		// so only the latest registration's functions are used.
		TypeTraits<LitJson.JsonType>.Check = CheckType;
		StackTraits<LitJson.JsonType>.Push = Push;
	}

	static void Push(IntPtr L, LitJson.JsonType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{ // 检查类型
		return TypeChecker.CheckEnumType(typeof(LitJson.JsonType), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonType.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Object(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonType.Object);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Array(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonType.Array);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_String(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonType.String);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Int(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonType.Int);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Long(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonType.Long);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Double(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonType.Double);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Boolean(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonType.Boolean);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// As with JsonToken, the value at stack index 1 is truncated to an int and cast with no
		// range check, so 3.9 yields the same member as 3.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		LitJson.JsonType o = (LitJson.JsonType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
