/*
 * Exposes the LitJson.JsonToken enum to Lua as a read-only table. Register declares each named
 * member as a variable whose getter pushes the matching enum value, and adds an IntToEnum
 * conversion function. It then installs this type's check and push hooks into the generic
 * TypeTraits and StackTraits slots, so other bound code can accept and return JsonToken values.
 * Each getter, and IntToEnum, is a Lua C callback that leaves one value on the Lua stack.
 */
using System;
using LuaInterface;

public class LitJson_JsonTokenWrap
{
	public static void Register(LuaState L)
	{
		// Every RegVar and RegFunction call must sit between BeginEnum and EndEnum so the entries
		// land in the enum's table; the null setter makes each member read-only from Lua.
		L.BeginEnum(typeof(LitJson.JsonToken));
		L.RegVar("None", get_None, null);
		L.RegVar("ObjectStart", get_ObjectStart, null);
		L.RegVar("PropertyName", get_PropertyName, null);
		L.RegVar("ObjectEnd", get_ObjectEnd, null);
		L.RegVar("ArrayStart", get_ArrayStart, null);
		L.RegVar("ArrayEnd", get_ArrayEnd, null);
		L.RegVar("Int", get_Int, null);
		L.RegVar("Long", get_Long, null);
		L.RegVar("Double", get_Double, null);
		L.RegVar("String", get_String, null);
		L.RegVar("Boolean", get_Boolean, null);
		L.RegVar("Null", get_Null, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<LitJson.JsonToken>.Check = CheckType;
		StackTraits<LitJson.JsonToken>.Push = Push;
	}

	static void Push(IntPtr L, LitJson.JsonToken arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{ // 检查类型
		return TypeChecker.CheckEnumType(typeof(LitJson.JsonToken), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.None);
		// Returning 1 tells Lua how many values this callback left on its stack, and every getter
		// below follows the same rule.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ObjectStart(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.ObjectStart);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PropertyName(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.PropertyName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ObjectEnd(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.ObjectEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArrayStart(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.ArrayStart);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArrayEnd(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.ArrayEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Int(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.Int);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Long(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.Long);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Double(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.Double);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_String(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.String);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Boolean(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.Boolean);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Null(IntPtr L)
	{
		ToLua.Push(L, LitJson.JsonToken.Null);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The Lua number is truncated toward zero, so 2.7 becomes 2, and the enum cast does not
		// check that the result names a member, so any integer produces a JsonToken value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		LitJson.JsonToken o = (LitJson.JsonToken)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
