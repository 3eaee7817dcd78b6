using System;
using LuaInterface;

public class LitJson_JsonMockWrapperWrap
{
	public LitJson_JsonMockWrapperWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class with object as its base; every RegFunction and RegVar call up
		// to EndClass attaches to it, so any new binding must be added between the two.
		L.BeginClass(typeof(LitJson.JsonMockWrapper), typeof(object));
		L.RegFunction("GetBoolean", GetBoolean);
		L.RegFunction("GetDouble", GetDouble);
		L.RegFunction("GetInt", GetInt);
		L.RegFunction("GetJsonType", GetJsonType);
		L.RegFunction("GetLong", GetLong);
		L.RegFunction("GetString", GetString);
		L.RegFunction("SetBoolean", SetBoolean);
		L.RegFunction("SetDouble", SetDouble);
		L.RegFunction("SetInt", SetInt);
		L.RegFunction("SetJsonType", SetJsonType);
		L.RegFunction("SetLong", SetLong);
		L.RegFunction("SetString", SetString);
		L.RegFunction("ToJson", ToJson);
		// Lua code constructs instances by calling New, which this maps to the constructor
		// callback below.
		L.RegFunction("New", _CreateLitJson_JsonMockWrapper);
		// Binding the __tostring metamethod lets Lua's tostring() on a wrapper go through
		// ToLua.op_ToString.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Passing null as the setter makes IsArray readable but not assignable from Lua; the same
		// holds for every Is* variable below.
		L.RegVar("IsArray", get_IsArray, null);
		L.RegVar("IsBoolean", get_IsBoolean, null);
		L.RegVar("IsDouble", get_IsDouble, null);
		L.RegVar("IsInt", get_IsInt, null);
		L.RegVar("IsLong", get_IsLong, null);
		L.RegVar("IsObject", get_IsObject, null);
		L.RegVar("IsString", get_IsString, null);
		L.EndClass();
	}
	/// <summary>
	/// Marks the method as a LuaCSFunction callback that native Lua code can invoke.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLitJson_JsonMockWrapper(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed. Only a call with none builds an
			// instance; New(1) has count 1 and reaches the error branch.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				LitJson.JsonMockWrapper o = new LitJson.JsonMockWrapper();
				ToLua.PushObject(L, o);
				// Returning 1 tells Lua that one value, the new object, was pushed.
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LitJson.JsonMockWrapper.New");
			}
		}
		catch (Exception e)
		{
			// Any exception is turned into a Lua error instead of escaping into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBoolean(IntPtr L)
	{
		try
		{
			// The wrapper itself must be the only argument, so Lua has to call w:GetBoolean();
			// w.GetBoolean() passes no arguments and fails this check.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises an error if argument 1 is not a JsonMockWrapper, so a wrong
			// receiver never reaches the method call.
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			bool o = jsonMockWrapper.GetBoolean();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetDouble(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			double o = jsonMockWrapper.GetDouble();
			// The double is pushed as an ordinary Lua number.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetInt(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			int o = jsonMockWrapper.GetInt();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetJsonType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			LitJson.JsonType jsonType = jsonMockWrapper.GetJsonType();
			// Casting to Enum selects the ToLua.Push overload for enum values, so Lua receives the
			// JsonType value rather than a plain integer.
			ToLua.Push(L, (Enum)jsonType);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLong(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			long o = jsonMockWrapper.GetLong();
			// The long is pushed with tolua_pushint64 instead of as a Lua number, because a double
			// cannot hold every 64-bit integer exactly once values pass 2^53.
			LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			string o = jsonMockWrapper.GetString();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBoolean(IntPtr L)
	{
		try
		{
			// Setters take two arguments, the wrapper and the new value, and return 0 because they
			// push nothing.
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			// luaL_checkboolean raises a Lua error when argument 2 is not a boolean.
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			jsonMockWrapper.SetBoolean(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetDouble(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			double value = LuaDLL.luaL_checknumber(L, 2);
			jsonMockWrapper.SetDouble(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetInt(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			// The argument is read as a double and cast to int, which truncates toward zero: 3.9
			// becomes 3 and -3.9 becomes -3.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			jsonMockWrapper.SetInt(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetJsonType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			// CheckObject returns the enum boxed as object; it is unboxed to int and then cast to
			// JsonType.
			LitJson.JsonType enumType = (LitJson.JsonType)((int)ToLua.CheckObject(L, 2, typeof(LitJson.JsonType)));
			jsonMockWrapper.SetJsonType(enumType);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLong(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			// tolua_checkint64 reads the argument as a full 64-bit integer rather than going
			// through a double.
			long value = LuaDLL.tolua_checkint64(L, 2);
			jsonMockWrapper.SetLong(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			string value = ToLua.CheckString(L, 2);
			jsonMockWrapper.SetString(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToJson(IntPtr L)
	{
		try
		{
			// ToJson is chosen by argument count. With 1 argument it returns the JSON text as a
			// string; with 2 it writes into the given JsonWriter and returns nothing.
			int count = LuaDLL.lua_gettop(L);
			if (count == 1)
			{
				LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
				string o = jsonMockWrapper.ToJson();
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 2)
			{
				LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
				LitJson.JsonWriter writer = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 2);
				jsonMockWrapper.ToJson(writer);
				return 0;
			}
			else
			{
				// Any other argument count, such as 0 or 3, raises this error.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LitJson.JsonMockWrapper.ToJson");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsArray(IntPtr L)
	{
		// obj is declared outside the try block so the catch can pass it to toluaL_exception
		// together with the nil-index message.
		object obj = null;
		try
		{
			// ToObject does no type check. A nil receiver yields null, so reading IsArray throws
			// and the catch reports the nil-index message.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isArray = jsonMockWrapper.IsArray;
			LuaDLL.lua_pushboolean(L, isArray);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsArray on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsBoolean(IntPtr L)
	{
		object obj = null;
		try
		{
			// Same pattern as get_IsArray, reading IsBoolean.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isBoolean = jsonMockWrapper.IsBoolean;
			LuaDLL.lua_pushboolean(L, isBoolean);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsBoolean on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsDouble(IntPtr L)
	{
		object obj = null;
		try
		{
			// Same pattern as get_IsArray, reading IsDouble.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isDouble = jsonMockWrapper.IsDouble;
			LuaDLL.lua_pushboolean(L, isDouble);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsDouble on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsInt(IntPtr L)
	{
		object obj = null;
		try
		{
			// Same pattern as get_IsArray, reading IsInt.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isInt = jsonMockWrapper.IsInt;
			LuaDLL.lua_pushboolean(L, isInt);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsInt on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsLong(IntPtr L)
	{
		object obj = null;
		try
		{
			// Same pattern as get_IsArray, reading IsLong.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isLong = jsonMockWrapper.IsLong;
			LuaDLL.lua_pushboolean(L, isLong);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsLong on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsObject(IntPtr L)
	{
		object obj = null;
		try
		{
			// Same pattern as get_IsArray, reading IsObject.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isObject = jsonMockWrapper.IsObject;
			LuaDLL.lua_pushboolean(L, isObject);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsObject on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsString(IntPtr L)
	{
		object obj = null;
		try
		{
			// Same pattern as get_IsArray, reading IsString.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isString = jsonMockWrapper.IsString;
			LuaDLL.lua_pushboolean(L, isString);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsString on a nil value");
		}
	}
}
