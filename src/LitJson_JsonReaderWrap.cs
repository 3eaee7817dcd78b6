/*
 * Exposes LitJson.JsonReader to Lua through a tolua LuaState. Register binds a constructor that
 * accepts either a TextReader or a string, the Close and Read methods, and seven properties.
 * AllowComments, AllowSingleQuotedStrings and SkipNonMembers get both a getter and a setter, while
 * EndOfInput, EndOfJson, Token and Value are read-only. Each callback reads its receiver and
 * arguments from the Lua stack, forwards them to the reader, pushes any result, and converts
 * exceptions into Lua errors.
 */
using System;
using System.IO;
using LuaInterface;

public class LitJson_JsonReaderWrap
{
	public LitJson_JsonReaderWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LitJson.JsonReader), typeof(object));
		L.RegFunction("Close", Close);
		L.RegFunction("Read", Read);
		L.RegFunction("New", _CreateLitJson_JsonReader);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Registering both a getter and a setter makes the property assignable from Lua.
		L.RegVar("AllowComments", get_AllowComments, set_AllowComments);
		L.RegVar("AllowSingleQuotedStrings", get_AllowSingleQuotedStrings, set_AllowSingleQuotedStrings);
		L.RegVar("SkipNonMembers", get_SkipNonMembers, set_SkipNonMembers);
		// A null setter leaves EndOfInput, and the three properties after it, read-only from Lua.
		L.RegVar("EndOfInput", get_EndOfInput, null);
		L.RegVar("EndOfJson", get_EndOfJson, null);
		L.RegVar("Token", get_Token, null);
		L.RegVar("Value", get_Value, null);
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLitJson_JsonReader(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// The constructor is chosen by the type of its single argument. A TextReader is tested
			// first, then a string, so New("[1]") takes the string branch; a table argument or a
			// call with two arguments reaches the error.
			if (count == 1 && TypeChecker.CheckTypes<TextReader>(L, 1))
			{
				// ToObject with a direct cast is enough here because CheckTypes has already
				// confirmed the type.
				TextReader reader = (TextReader)ToLua.ToObject(L, 1);
				LitJson.JsonReader o = new LitJson.JsonReader(reader);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<string>(L, 1))
			{
				string arg0 = ToLua.ToString(L, 1);
				LitJson.JsonReader o = new LitJson.JsonReader(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LitJson.JsonReader.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		try
		{
			// Close takes only the reader, called as r:Close(), and pushes nothing.
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)ToLua.CheckObject<LitJson.JsonReader>(L, 1);
			jsonReader.Close();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Read(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)ToLua.CheckObject<LitJson.JsonReader>(L, 1);
			// The boolean from Read is pushed back to Lua as the single return value.
			bool o = jsonReader.Read();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AllowComments(IntPtr L)
	{
		object obj = null;
		try
		{
			// A nil receiver becomes null here, so the property read throws and the catch reports
			// the nil-index message.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool allowComments = jsonReader.AllowComments;
			LuaDLL.lua_pushboolean(L, allowComments);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllowComments on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AllowSingleQuotedStrings(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool allowSingleQuotedStrings = jsonReader.AllowSingleQuotedStrings;
			LuaDLL.lua_pushboolean(L, allowSingleQuotedStrings);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllowSingleQuotedStrings on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SkipNonMembers(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool skipNonMembers = jsonReader.SkipNonMembers;
			LuaDLL.lua_pushboolean(L, skipNonMembers);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index SkipNonMembers on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EndOfInput(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool endOfInput = jsonReader.EndOfInput;
			LuaDLL.lua_pushboolean(L, endOfInput);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index EndOfInput on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EndOfJson(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool endOfJson = jsonReader.EndOfJson;
			LuaDLL.lua_pushboolean(L, endOfJson);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index EndOfJson on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Token(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			LitJson.JsonToken token = jsonReader.Token;
			// Casting to Enum selects the enum overload of ToLua.Push for the JsonToken value.
			ToLua.Push(L, (Enum)token);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Token on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Value(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			// Value is typed as object, so ToLua.Push picks how to represent it in Lua from its
			// runtime type.
			object value = jsonReader.Value;
			ToLua.Push(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Value on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AllowComments(IntPtr L)
	{
		object obj = null;
		try
		{
			// Setters receive the reader at index 1 and the new value at index 2.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			// luaL_checkboolean raises a Lua error for a non-boolean argument, so the property is
			// not changed.
			bool allowComments = LuaDLL.luaL_checkboolean(L, 2);
			jsonReader.AllowComments = allowComments;
			return 0;
		}
		catch (Exception e)
		{
			// The setter reports the same nil-index message as the getter when the receiver is
			// nil.
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllowComments on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AllowSingleQuotedStrings(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			// Same check as set_AllowComments: a non-boolean raises an error before any assignment
			// happens.
			bool allowSingleQuotedStrings = LuaDLL.luaL_checkboolean(L, 2);
			jsonReader.AllowSingleQuotedStrings = allowSingleQuotedStrings;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllowSingleQuotedStrings on a nil value");
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SkipNonMembers(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			// Same check as set_AllowComments, applied to SkipNonMembers.
			bool skipNonMembers = LuaDLL.luaL_checkboolean(L, 2);
			jsonReader.SkipNonMembers = skipNonMembers;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index SkipNonMembers on a nil value");
		}
	}
}
