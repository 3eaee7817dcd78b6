/*
 * Exposes LuaField to Lua with Get and Set plus a string form. After checking that argument 1 is a
 * LuaField, each method lets the object read the remaining stack arguments and report how many
 * results it pushed.
 */
using System;
using LuaInterface;

public class LuaInterface_LuaFieldWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaField), typeof(object));
		L.RegFunction("Get", Get);
		L.RegFunction("Set", Set);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			LuaField obj = (LuaField)ToLua.CheckObject(L, 1, typeof(LuaField));
			return obj.Get(L);
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set(IntPtr L)
	{
		try
		{
			LuaField obj = (LuaField)ToLua.CheckObject(L, 1, typeof(LuaField));
			return obj.Set(L);
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
