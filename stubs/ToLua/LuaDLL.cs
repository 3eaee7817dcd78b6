// Stands for ToLua's LuaDLL (the C API of native Lua): here every call works on the call frame
// that L names (see LuaStack), over MoonSharp values. No native Lua.
using System;
using MoonSharp.Interpreter;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	// marks a static method handed to native code; kept for the wraps, nothing reads it
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type t) { }
	}

	// marks members the binding generator skips; nothing reads it
	[AttributeUsage(AttributeTargets.All)]
	public class NoToLuaAttribute : Attribute
	{
	}

	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L)
		{
			return LuaStack.get(L).nTop;
		}

		public static void lua_pushboolean(IntPtr L, bool bValue)
		{
			LuaStack.get(L).push(DynValue.NewBoolean(bValue));
		}

		public static void lua_pushstring(IntPtr L, string strValue)
		{
			LuaStack.get(L).push(strValue == null ? DynValue.Nil : DynValue.NewString(strValue));
		}

		public static void lua_pushnumber(IntPtr L, double dValue)
		{
			LuaStack.get(L).push(DynValue.NewNumber(dValue));
		}

		public static void lua_pushinteger(IntPtr L, long nValue)
		{
			LuaStack.get(L).push(DynValue.NewNumber(nValue));
		}

		public static double lua_tonumber(IntPtr L, int nPos)
		{
			double? d = LuaStack.get(L).at(nPos).CastToNumber();
			return d.HasValue ? d.Value : 0;
		}

		public static bool lua_toboolean(IntPtr L, int nPos)
		{
			return LuaStack.get(L).at(nPos).CastToBool();
		}

		public static int lua_isuserdata(IntPtr L, int nPos)
		{
			return LuaStack.get(L).at(nPos).Type == DataType.UserData ? 1 : 0;
		}

		public static double luaL_checknumber(IntPtr L, int nPos)
		{
			DynValue v = LuaStack.get(L).at(nPos);
			double? d = v.CastToNumber();
			if (!d.HasValue) {
				throw LuaStack.argError(nPos, "number", v);
			}
			return d.Value;
		}

		public static bool luaL_checkboolean(IntPtr L, int nPos)
		{
			DynValue v = LuaStack.get(L).at(nPos);
			if (v.Type != DataType.Boolean) {
				throw LuaStack.argError(nPos, "boolean", v);
			}
			return v.Boolean;
		}

		// raises a Lua error: MoonSharp turns the exception into one, pcall catches it
		public static int luaL_throw(IntPtr L, string strMsg)
		{
			throw new ScriptRuntimeException(strMsg);
		}

		// turns a C# exception into a Lua error; with obj null the wrap's message is used
		public static int toluaL_exception(IntPtr L, Exception e, object obj = null, string strMsg = null)
		{
			if (obj == null && strMsg != null) {
				throw new ScriptRuntimeException(strMsg);
			}
			if (e is ScriptRuntimeException) {
				throw (ScriptRuntimeException)e;
			}
			if (e is InterpreterException) {
				throw new ScriptRuntimeException(((InterpreterException)e).DecoratedMessage ?? e.Message);
			}
			throw new ScriptRuntimeException(e.Message);
		}

		public static void tolua_pushint(IntPtr L, int nValue)
		{
			LuaStack.get(L).push(DynValue.NewNumber(nValue));
		}

		public static int tolua_checkint(IntPtr L, int nPos)
		{
			return (int)luaL_checknumber(L, nPos);
		}

		// 64-bit integers travel as Lua numbers (exact up to 2^53)
		public static void tolua_pushint64(IntPtr L, long nValue)
		{
			LuaStack.get(L).push(DynValue.NewNumber(nValue));
		}

		public static long tolua_checkint64(IntPtr L, int nPos)
		{
			DynValue v = LuaStack.get(L).at(nPos);
			if (v.Type != DataType.Number) {
				throw LuaStack.argError(nPos, "number", v);
			}
			return (long)v.Number;
		}

		public static long tolua_toint64(IntPtr L, int nPos)
		{
			return (long)lua_tonumber(L, nPos);
		}

		public static ulong tolua_touint64(IntPtr L, int nPos)
		{
			return (ulong)lua_tonumber(L, nPos);
		}
	}
}
