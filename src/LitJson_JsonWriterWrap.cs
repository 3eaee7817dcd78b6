/*
 * Binds LitJson.JsonWriter as a Lua class: Register lists its methods, a New constructor, a
 * tostring metamethod and four properties, and TextWriter has a null setter, which makes it
 * read-only. Every callback follows one pattern: take the writer from stack index 1, read any
 * further arguments, call the matching JsonWriter member, and push at most one result. In each
 * catch block, a C# exception is turned into a Lua error.
 */
using System;
using System.IO;
using System.Text;
using LuaInterface;

public class LitJson_JsonWriterWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LitJson.JsonWriter), typeof(System.Object));
		L.RegFunction("ToString", ToString);
		L.RegFunction("Reset", Reset);
		L.RegFunction("Write", Write);
		L.RegFunction("WriteArrayEnd", WriteArrayEnd);
		L.RegFunction("WriteArrayStart", WriteArrayStart);
		L.RegFunction("WriteObjectEnd", WriteObjectEnd);
		L.RegFunction("WriteObjectStart", WriteObjectStart);
		L.RegFunction("WritePropertyName", WritePropertyName);
		L.RegFunction("New", _CreateLitJson_JsonWriter);
		// __tostring lets Lua's tostring() work on a writer, alongside the explicit ToString
		// method registered above.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IndentValue", get_IndentValue, set_IndentValue);
		L.RegVar("PrettyPrint", get_PrettyPrint, set_PrettyPrint);
		L.RegVar("TextWriter", get_TextWriter, null);
		L.RegVar("Validate", get_Validate, set_Validate);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLitJson_JsonWriter(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LitJson.JsonWriter obj = new LitJson.JsonWriter();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<TextWriter>(L, 1))
			{
				System.IO.TextWriter arg0 = (System.IO.TextWriter)ToLua.ToObject(L, 1);
				LitJson.JsonWriter obj = new LitJson.JsonWriter(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<StringBuilder>(L, 1))
			{
				System.Text.StringBuilder arg0 = (System.Text.StringBuilder)ToLua.ToObject(L, 1);
				LitJson.JsonWriter obj = new LitJson.JsonWriter(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LitJson.JsonWriter.New");
			}
		}
		catch(Exception e)
		{
			// Converting the exception into a Lua error here keeps it from escaping the native
			// callback, and every callback in this file ends the same way.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		try
		{
			// CheckArgsCount rejects calls with anything besides the writer itself, so
			// writer:ToString() works but an extra argument raises an error.
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
			string o = obj.ToString();
			LuaDLL.lua_pushstring(L,o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
			obj.Reset();
			// Returning 0 gives Lua no result values, the same as every Write wrapper below.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Write(IntPtr L)
	{
		try
		{
			// Overloads are resolved by hand. Exactly two stack values, the writer plus one
			// argument, are required, and the branches test string, bool, Int64, UInt64 and
			// decimal in that order, taking the first that matches. Reordering them changes which
			// JsonWriter.Write overload a given Lua value reaches. Any other count or type raises
			// an error naming Write.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				// The writer at index 1 is validated only after the argument type has matched, so
				// a bad self with a good argument fails here rather than in the type test.
				LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<bool>(L, 2))
			{
				LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
				bool arg0 = LuaDLL.lua_toboolean(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<System.Int64>(L, 2))
			{
				LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
				System.Int64 arg0 = LuaDLL.tolua_toint64(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<System.UInt64>(L, 2))
			{
				LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
				System.UInt64 arg0 = LuaDLL.tolua_touint64(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<decimal>(L, 2))
			{
				LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
				decimal arg0 = StackTraits<decimal>.To(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LitJson.JsonWriter.Write");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WriteArrayEnd(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
			obj.WriteArrayEnd();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WriteArrayStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
			obj.WriteArrayStart();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WriteObjectEnd(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
			obj.WriteObjectEnd();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WriteObjectStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
			obj.WriteObjectStart();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WritePropertyName(IntPtr L)
	{
		try
		{
			// Exactly two values are expected, the writer and the property name, and CheckString
			// validates index 2 before the name reaches the writer.
			ToLua.CheckArgsCount(L, 2);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)ToLua.CheckObject<LitJson.JsonWriter>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.WritePropertyName(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IndentValue(IntPtr L)
	{
		// o is declared outside the try so the catch can hand it to toluaL_exception with a
		// nil-index message. When index 1 holds nil, the cast gives null and reading IndentValue
		// throws, which ends up in that catch.
		object o = null;

		try
		{
			// Unlike the methods, property accessors use ToObject with no type check, so a
			// non-writer at index 1 fails at the cast and is reported through the same catch.
			o = ToLua.ToObject(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)o;
			int ret = obj.IndentValue;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IndentValue on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PrettyPrint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)o;
			bool ret = obj.PrettyPrint;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PrettyPrint on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TextWriter(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)o;
			// The underlying TextWriter is pushed as a Lua object; with no setter registered, Lua
			// can read it but not replace it.
			System.IO.TextWriter ret = obj.TextWriter;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TextWriter on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Validate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)o;
			bool ret = obj.Validate;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Validate on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IndentValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)o;
			// luaL_checknumber raises a Lua error for a non-number, and the cast truncates toward
			// zero, so assigning 3.8 stores an indent of 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.IndentValue = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IndentValue on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PrettyPrint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)o;
			// Setters receive the writer at index 1 and the assigned value at index 2, and
			// luaL_checkboolean validates that value before the property changes.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.PrettyPrint = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PrettyPrint on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Validate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LitJson.JsonWriter obj = (LitJson.JsonWriter)o;
			// Validate is set the same way as PrettyPrint, so the writer changes only if both
			// stack values pass their checks.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.Validate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Validate on a nil value");
		}
	}
}
