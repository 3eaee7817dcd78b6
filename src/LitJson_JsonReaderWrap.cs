using System;
using System.IO;
using LuaInterface;

/// <summary>
/// Lua bindings for LitJson.JsonReader: construction, token-by-token reading, and the parsing
/// option flags. Callbacks return the number of values pushed and turn every exception into a Lua
/// error.
/// </summary>
public class LitJson_JsonReaderWrap
{
	public LitJson_JsonReaderWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LitJson.JsonReader), typeof(object));
		L.RegFunction("Close", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.Close));
		L.RegFunction("Read", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.Read));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap._CreateLitJson_JsonReader));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Only these three options register a setter, so scripts can change them. EndOfInput,
		// EndOfJson, Token and Value are read-only.
		L.RegVar("AllowComments", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.get_AllowComments), new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.set_AllowComments));
		L.RegVar("AllowSingleQuotedStrings", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.get_AllowSingleQuotedStrings), new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.set_AllowSingleQuotedStrings));
		L.RegVar("SkipNonMembers", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.get_SkipNonMembers), new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.set_SkipNonMembers));
		L.RegVar("EndOfInput", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.get_EndOfInput), null);
		L.RegVar("EndOfJson", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.get_EndOfJson), null);
		L.RegVar("Token", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.get_Token), null);
		L.RegVar("Value", new LuaInterface.LuaCSFunction(LitJson_JsonReaderWrap.get_Value), null);
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLitJson_JsonReader(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The overload is chosen from the runtime type of the single argument. A TextReader
			// object is read as a stream, and a Lua string is taken as the JSON text itself. Any
			// other type or argument count raises a Lua error.
			if (num == 1 && TypeChecker.CheckTypes<TextReader>(L, 1))
			{
				TextReader reader = (TextReader)ToLua.ToObject(L, 1);
				LitJson.JsonReader o = new LitJson.JsonReader(reader);
				ToLua.PushObject(L, o);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes<string>(L, 1))
			{
				string s = ToLua.ToString(L, 1);
				LitJson.JsonReader o2 = new LitJson.JsonReader(s);
				ToLua.PushObject(L, o2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LitJson.JsonReader.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)ToLua.CheckObject<LitJson.JsonReader>(L, 1);
			// Close returns nothing to Lua.
			jsonReader.Close();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Read(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)ToLua.CheckObject<LitJson.JsonReader>(L, 1);
			// Pushes whether a token was read. Scripts can call Read repeatedly and inspect Token
			// and Value after each call until it returns false.
			bool b = jsonReader.Read();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AllowComments(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check. A nil receiver yields null and the property access
			// throws, which is reported with the nil message. A receiver of another type fails at
			// the cast.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool allowComments = jsonReader.AllowComments;
			LuaDLL.lua_pushboolean(L, allowComments);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllowComments on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AllowSingleQuotedStrings(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool allowSingleQuotedStrings = jsonReader.AllowSingleQuotedStrings;
			LuaDLL.lua_pushboolean(L, allowSingleQuotedStrings);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllowSingleQuotedStrings on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SkipNonMembers(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool skipNonMembers = jsonReader.SkipNonMembers;
			LuaDLL.lua_pushboolean(L, skipNonMembers);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SkipNonMembers on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EndOfInput(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool endOfInput = jsonReader.EndOfInput;
			LuaDLL.lua_pushboolean(L, endOfInput);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EndOfInput on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EndOfJson(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool endOfJson = jsonReader.EndOfJson;
			LuaDLL.lua_pushboolean(L, endOfJson);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EndOfJson on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Token(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			LitJson.JsonToken token = jsonReader.Token;
			// Pushed as an enum value, so scripts compare it against JsonToken members rather than
			// raw numbers.
			ToLua.Push(L, (Enum)token);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Token on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Value(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			object value = jsonReader.Value;
			// Value is typed as object, so the generic Push picks the Lua representation from the
			// runtime type of whatever the reader holds for the current token.
			ToLua.Push(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Value on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AllowComments(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The setter runs for an assignment such as reader.AllowComments = v. Index 1 is the
			// reader and index 2 is the new value.
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			// luaL_checkboolean requires a Lua boolean at index 2, so assigning nil or a number
			// raises a Lua error.
			bool allowComments = LuaDLL.luaL_checkboolean(L, 2);
			jsonReader.AllowComments = allowComments;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllowComments on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AllowSingleQuotedStrings(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool allowSingleQuotedStrings = LuaDLL.luaL_checkboolean(L, 2);
			jsonReader.AllowSingleQuotedStrings = allowSingleQuotedStrings;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllowSingleQuotedStrings on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SkipNonMembers(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LitJson.JsonReader jsonReader = (LitJson.JsonReader)obj;
			bool skipNonMembers = LuaDLL.luaL_checkboolean(L, 2);
			jsonReader.SkipNonMembers = skipNonMembers;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SkipNonMembers on a nil value");
		}
		return result;
	}
}
