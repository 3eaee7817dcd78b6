/*
 * Exposes EventObject to Lua with + and - operators. Each operator checks that argument 1 is an
 * EventObject, converts argument 2 to a delegate of the object's own type, records Add or Sub, and
 * returns the same object to Lua. C# exceptions become Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class LuaInterface_EventObjectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EventObject), typeof(object));
		L.RegFunction("__add", op_Addition);
		L.RegFunction("__sub", op_Subtraction);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Subtraction(IntPtr L)
	{
		try
		{
			EventObject obj = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
			// The object is changed in place and pushed back, so `ev - fn` returns the very same
			// object that `ev` refers to, now carrying fn.
			obj.func = ToLua.CheckDelegate(obj.type, L, 2);
			obj.op = EventOp.Sub;
			ToLua.Push(L, obj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Addition(IntPtr L)
	{
		try
		{
			EventObject obj = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
			obj.func = ToLua.CheckDelegate(obj.type, L, 2);
			obj.op = EventOp.Add;
			ToLua.Push(L, obj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
