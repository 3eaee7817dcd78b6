/// <summary>
/// Exposes AbstractNetCallback to Lua as a MonoBehaviour subclass, binding two instance methods, an
/// equality and a tostring metamethod, and a read-only sclient field. Each callback reads its
/// arguments from the Lua stack L, calls into the C# object, pushes any result and returns how many
/// values it pushed, while exceptions are turned into Lua errors by toluaL_exception.
/// </summary>
public class AbstractNetCallbackWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(AbstractNetCallback), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("initNetWork", initNetWork);
		L.RegFunction("netError", netError);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// A null setter makes sclient read-only from Lua.
		L.RegVar("sclient", get_sclient, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int initNetWork(System.IntPtr L)
	{
		try
		{
			// Slot 1 is the receiver of a colon call, checked to be an AbstractNetCallback before
			// use.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AbstractNetCallback obj = (AbstractNetCallback)LuaInterface.ToLua.CheckObject<AbstractNetCallback>(L, 1);
			obj.initNetWork();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int netError(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AbstractNetCallback obj = (AbstractNetCallback)LuaInterface.ToLua.CheckObject<AbstractNetCallback>(L, 1);
			obj.netError();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Casting both operands to UnityEngine.Object makes the comparison use Unity's
			// overloaded ==, under which a destroyed object equals null.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_sclient(System.IntPtr L)
	{
		// Declared outside the try so the catch can hand the indexed value to toluaL_exception,
		// which uses it to report the nil-index message.
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AbstractNetCallback o = (AbstractNetCallback)obj;
			SocketClient ret = o.sclient;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index sclient on a nil value");
		}
	}
}
