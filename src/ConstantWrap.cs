/// <summary>
/// Publishes static Constant members to Lua as a library table named Constant: six command codes as
/// constants, three server address strings through getter and setter pairs, and the
/// callback_onRecvData event. Getters push the current static value, and setters read the new value
/// from stack slot 2 because slot 1 is the table. From Lua the event supports only += and -=: the
/// getter returns an EventObject placeholder, and the setter applies the Add or Sub it carries to
/// the delegate list.
/// </summary>
public class ConstantWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("Constant");
		// Command codes are registered as plain values, unlike the three address strings below,
		// whose reads and writes go through accessors to the C# static fields.
		L.RegConstant("COMM_BROADCAST", Constant.COMM_BROADCAST);
		L.RegConstant("COMM_FORCE_RELOGIN", Constant.COMM_FORCE_RELOGIN);
		L.RegConstant("COMM_HEARTBEAN", Constant.COMM_HEARTBEAN);
		L.RegConstant("COMM_RECONNECT_DATA", Constant.COMM_RECONNECT_DATA);
		L.RegConstant("COMM_GET_USER_DATA", Constant.COMM_GET_USER_DATA);
		L.RegConstant("COMM_CREATE_RECHARGE_ORDER", Constant.COMM_CREATE_RECHARGE_ORDER);
		L.RegVar("SERVER_IP", get_SERVER_IP, set_SERVER_IP);
		L.RegVar("SERVER_DOMAIN", get_SERVER_DOMAIN, set_SERVER_DOMAIN);
		L.RegVar("SERVER_IPADDRESS", get_SERVER_IPADDRESS, set_SERVER_IPADDRESS);
		L.RegVar("callback_onRecvData", get_callback_onRecvData, set_callback_onRecvData);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SERVER_IP(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, Constant.SERVER_IP);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SERVER_DOMAIN(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, Constant.SERVER_DOMAIN);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SERVER_IPADDRESS(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, Constant.SERVER_IPADDRESS);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_callback_onRecvData(System.IntPtr L)
	{
		// No handlers are exposed; the getter only supplies an EventObject typed with the
		// delegate, which Lua-side += or -= turns into the operation object the setter receives.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(NETWORK_DATA_DELEGATE)));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SERVER_IP(System.IntPtr L)
	{
		try
		{
			// Slot 2 holds the assigned value; CheckString rejects anything that is not a string,
			// and the catch turns that into a Lua error.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			Constant.SERVER_IP = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SERVER_DOMAIN(System.IntPtr L)
	{
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			Constant.SERVER_DOMAIN = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SERVER_IPADDRESS(System.IntPtr L)
	{
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			Constant.SERVER_IPADDRESS = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_callback_onRecvData(System.IntPtr L)
	{
		try
		{
			// Index 1 is the library table; the event belongs to the socket client, the Constant
			// that raises it.
			Constant obj = SocketClient.GetInstance();
			LuaInterface.EventObject arg0 = null;

			// A function or other non-userdata value means a plain assignment, which is refused
			// below, so Lua can add or remove handlers but never replace the whole list.
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Constant.callback_onRecvData' can only appear on the left hand side of += or -= when used outside of the type 'Constant'");
			}

			// An op other than Add or Sub falls through, changes nothing and still returns 0.
			if (arg0.op == LuaInterface.EventOp.Add)
			{
				// If func is not a NETWORK_DATA_DELEGATE the cast throws, and the catch reports it
				// as a Lua error.
				NETWORK_DATA_DELEGATE ev = (NETWORK_DATA_DELEGATE)arg0.func;
				obj.callback_onRecvData += ev;
			}
			else if (arg0.op == LuaInterface.EventOp.Sub)
			{
				NETWORK_DATA_DELEGATE ev = (NETWORK_DATA_DELEGATE)arg0.func;
				// Removing a delegate that was never added leaves the invocation list unchanged.
				obj.callback_onRecvData -= ev;
			}

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
