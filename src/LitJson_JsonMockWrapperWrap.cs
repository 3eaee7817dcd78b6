using System;
using LuaInterface;

/// <summary>
/// Lua bindings for LitJson.JsonMockWrapper. Each callback returns the count of values it pushed
/// onto the Lua stack. Each one catches every exception and hands it to Lua as an error, so no
/// exception leaves the callback.
/// </summary>
public class LitJson_JsonMockWrapperWrap
{
	public LitJson_JsonMockWrapperWrap()
	{
	}
	/// <summary>
	/// Every name registered here becomes a member of the Lua-side class table for JsonMockWrapper.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket all registrations, so every RegFunction and RegVar for
		// this class must stay between them.
		L.BeginClass(typeof(LitJson.JsonMockWrapper), typeof(object));
		L.RegFunction("GetBoolean", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.GetBoolean));
		L.RegFunction("GetDouble", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.GetDouble));
		L.RegFunction("GetInt", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.GetInt));
		L.RegFunction("GetJsonType", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.GetJsonType));
		L.RegFunction("GetLong", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.GetLong));
		L.RegFunction("GetString", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.GetString));
		L.RegFunction("SetBoolean", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.SetBoolean));
		L.RegFunction("SetDouble", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.SetDouble));
		L.RegFunction("SetInt", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.SetInt));
		L.RegFunction("SetJsonType", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.SetJsonType));
		L.RegFunction("SetLong", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.SetLong));
		L.RegFunction("SetString", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.SetString));
		L.RegFunction("ToJson", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.ToJson));
		// Scripts create instances through New, which maps to the constructor callback below.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap._CreateLitJson_JsonMockWrapper));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// The null setter makes the Is* members read-only from Lua.
		L.RegVar("IsArray", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.get_IsArray), null);
		L.RegVar("IsBoolean", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.get_IsBoolean), null);
		L.RegVar("IsDouble", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.get_IsDouble), null);
		L.RegVar("IsInt", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.get_IsInt), null);
		L.RegVar("IsLong", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.get_IsLong), null);
		L.RegVar("IsObject", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.get_IsObject), null);
		L.RegVar("IsString", new LuaInterface.LuaCSFunction(LitJson_JsonMockWrapperWrap.get_IsString), null);
		L.EndClass();
	}
	/// <summary>
	/// The attribute marks the static method as a native callback, which AOT platforms need in
	/// order to call it from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLitJson_JsonMockWrapper(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only the parameterless constructor is exposed, so passing any argument to New raises
			// a Lua error.
			if (num == 0)
			{
				LitJson.JsonMockWrapper o = new LitJson.JsonMockWrapper();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LitJson.JsonMockWrapper.New");
			}
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error, and its return value is what this callback
			// returns.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBoolean(IntPtr L)
	{
		int result;
		try
		{
			// Index 1 is the wrapper itself, as passed by the colon call syntax. Exactly one
			// argument is accepted.
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			bool boolean = jsonMockWrapper.GetBoolean();
			LuaDLL.lua_pushboolean(L, boolean);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetDouble(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			double @double = jsonMockWrapper.GetDouble();
			LuaDLL.lua_pushnumber(L, @double);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetInt(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			int @int = jsonMockWrapper.GetInt();
			LuaDLL.lua_pushinteger(L, @int);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetJsonType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			LitJson.JsonType jsonType = jsonMockWrapper.GetJsonType();
			// Pushed through the Enum overload, so scripts receive a JsonType value rather than a
			// bare number.
			ToLua.Push(L, (Enum)jsonType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLong(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			long @long = jsonMockWrapper.GetLong();
			// Pushed as a 64-bit integer rather than a Lua number, so large values keep every
			// digit. As a double, 9007199254740993 would round to 9007199254740992.
			LuaDLL.tolua_pushint64(L, @long);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			string @string = jsonMockWrapper.GetString();
			LuaDLL.lua_pushstring(L, @string);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBoolean(IntPtr L)
	{
		int result;
		try
		{
			// The setter takes two arguments: the wrapper and the value. Any other count raises a
			// Lua error before the wrapper is touched.
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			jsonMockWrapper.SetBoolean(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetDouble(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			double value = LuaDLL.luaL_checknumber(L, 2);
			jsonMockWrapper.SetDouble(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetInt(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			// Lua numbers arrive as double, so the cast truncates toward zero: 2.9 becomes 2 and
			// -2.9 becomes -2. The cast itself does not check the int range.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			jsonMockWrapper.SetInt(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetJsonType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			// The argument must already be a JsonType value. The boxed enum is unboxed to its
			// underlying int and cast back to JsonType.
			LitJson.JsonType enumType = (LitJson.JsonType)((int)ToLua.CheckObject(L, 2, typeof(LitJson.JsonType)));
			jsonMockWrapper.SetJsonType(enumType);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLong(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			// Read as a 64-bit integer, so the full long range survives the trip from Lua without
			// passing through double.
			long value = LuaDLL.tolua_checkint64(L, 2);
			jsonMockWrapper.SetLong(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
			string value = ToLua.CheckString(L, 2);
			jsonMockWrapper.SetString(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToJson(IntPtr L)
	{
		int result;
		try
		{
			// ToJson is overloaded by argument count. With the wrapper alone it returns the JSON
			// text. With a wrapper and a JsonWriter it writes into the writer and returns nothing.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
				string str = jsonMockWrapper.ToJson();
				LuaDLL.lua_pushstring(L, str);
				result = 1;
			}
			else if (num == 2)
			{
				LitJson.JsonMockWrapper jsonMockWrapper2 = (LitJson.JsonMockWrapper)ToLua.CheckObject<LitJson.JsonMockWrapper>(L, 1);
				LitJson.JsonWriter writer = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 2);
				jsonMockWrapper2.ToJson(writer);
				// This branch returns zero results because the output goes to the writer, not the
				// Lua stack.
				result = 0;
			}
			else
			{
				// Any other argument count, including zero, raises a Lua error naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LitJson.JsonMockWrapper.ToJson");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsArray(IntPtr L)
	{
		// Declared outside the try so the catch can pass whatever was read at index 1 to the error
		// report.
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check. A nil receiver yields null, so the property access
			// throws and the error is reported with the nil message below. A receiver of another
			// type fails at the cast instead.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isArray = jsonMockWrapper.IsArray;
			LuaDLL.lua_pushboolean(L, isArray);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsArray on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsBoolean(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isBoolean = jsonMockWrapper.IsBoolean;
			LuaDLL.lua_pushboolean(L, isBoolean);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsBoolean on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsDouble(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isDouble = jsonMockWrapper.IsDouble;
			LuaDLL.lua_pushboolean(L, isDouble);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsDouble on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsInt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isInt = jsonMockWrapper.IsInt;
			LuaDLL.lua_pushboolean(L, isInt);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsInt on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsLong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isLong = jsonMockWrapper.IsLong;
			LuaDLL.lua_pushboolean(L, isLong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsLong on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsObject(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isObject = jsonMockWrapper.IsObject;
			LuaDLL.lua_pushboolean(L, isObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsObject on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsString(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonMockWrapper jsonMockWrapper = (LitJson.JsonMockWrapper)obj;
			bool isString = jsonMockWrapper.IsString;
			LuaDLL.lua_pushboolean(L, isString);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsString on a nil value");
		}
		return result;
	}
}
