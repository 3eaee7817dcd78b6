/// <summary>
/// Exposes the YZWidget component to Lua scripts by registering a method table for it, with
/// MonoBehaviour as its base class. Each static function is a Lua C callback: it reads arguments
/// from the Lua stack, with the YZWidget instance at index 1 for every method except getInstance.
/// It then calls the matching YZWidget method and returns how many values it pushed back. Methods
/// with several overloads choose one by counting the stack slots. Any C# exception is turned into a
/// Lua error instead of crossing the native boundary.
/// </summary>
public class YZWidgetWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registering MonoBehaviour as the base lets Lua see YZWidget as a subclass, so these
		// entries are added on top of what the base type already has.
		L.BeginClass(typeof(YZWidget), typeof(UnityEngine.MonoBehaviour));
		// Each name given here is the key Lua scripts use, so renaming a string changes the
		// script-facing API even if the C# method stays the same.
		L.RegFunction("getInstance", getInstance);
		L.RegFunction("clearData", clearData);
		L.RegFunction("showBundleWidget", showBundleWidget);
		L.RegFunction("hideBundleWidget", hideBundleWidget);
		L.RegFunction("loadPrefab", loadPrefab);
		L.RegFunction("showConfirmWidget", showConfirmWidget);
		L.RegFunction("showQueryWidget", showQueryWidget);
		L.RegFunction("hideConfirmWidget", hideConfirmWidget);
		L.RegFunction("showLoadingWidget", showLoadingWidget);
		L.RegFunction("hideLoadingWidget", hideLoadingWidget);
		L.RegFunction("showNetworkErrorWidget", showNetworkErrorWidget);
		L.RegFunction("hideNetworkErrorWidget", hideNetworkErrorWidget);
		L.RegFunction("showToast", showToast);
		L.RegFunction("hideToast", hideToast);
		// __eq is the Lua equality metamethod, so a == b between two wrapped objects in Lua goes
		// to op_Equality rather than plain reference comparison.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Every RegFunction call must sit between BeginClass and EndClass, or it is not attached
		// to the YZWidget table.
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getInstance(System.IntPtr L)
	{
		try
		{
			// Zero arguments means Lua must call this with a dot, YZWidget.getInstance(). A colon
			// call would pass a self value, making the count 1, and fail here.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			YZWidget o = YZWidget.getInstance();
			LuaInterface.ToLua.Push(L, o);
			// Returning 1 tells Lua that exactly one result, the pushed instance, is on the stack.
			return 1;
		}
		catch (System.Exception e)
		{
			// toluaL_exception raises the exception as a Lua error, so the Lua caller sees a
			// script error and the host does not crash.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int clearData(System.IntPtr L)
	{
		try
		{
			// A count of 1 is just the self slot, so Lua calls this as widget:clearData().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			obj.clearData();
			// Zero results: the method returns nothing to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showBundleWidget(System.IntPtr L)
	{
		try
		{
			// The count includes self at index 1, so it is one more than the C# parameter count.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Four slots are self, two strings and a callback. For example,
			// w:showBundleWidget("a", "b", fn) gives count 4.
			if (count == 4)
			{
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				// CheckDelegate turns the Lua function at slot 4 into a C# delegate. The widget
				// can then call it back later with a GameObject and a LuaTable.
				System.Action<UnityEngine.GameObject, LuaInterface.LuaTable> arg2 = (System.Action<UnityEngine.GameObject, LuaInterface.LuaTable>)LuaInterface.ToLua.CheckDelegate<System.Action<UnityEngine.GameObject, LuaInterface.LuaTable>>(L, 4);
				obj.showBundleWidget(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 6)
			{
				// Six slots add two booleans after the callback. Passing only one of them gives
				// count 5, which matches neither branch and ends in the error below.
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				System.Action<UnityEngine.GameObject, LuaInterface.LuaTable> arg2 = (System.Action<UnityEngine.GameObject, LuaInterface.LuaTable>)LuaInterface.ToLua.CheckDelegate<System.Action<UnityEngine.GameObject, LuaInterface.LuaTable>>(L, 4);
				bool arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
				bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 6);
				obj.showBundleWidget(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// luaL_throw raises a Lua error with this message for any argument count not
				// handled above.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZWidget.showBundleWidget");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hideBundleWidget(System.IntPtr L)
	{
		try
		{
			// Self plus one string; only the string is forwarded to the widget.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.hideBundleWidget(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int loadPrefab(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			// Unlike showBundleWidget, this callback receives only the GameObject, with no
			// LuaTable.
			System.Action<UnityEngine.GameObject> arg2 = (System.Action<UnityEngine.GameObject>)LuaInterface.ToLua.CheckDelegate<System.Action<UnityEngine.GameObject>>(L, 4);
			obj.loadPrefab(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showConfirmWidget(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The overloads grow by one trailing argument each: count 2 is a string, 3 adds an
			// Action, 4 adds a second string, and 5 adds a boolean.
			if (count == 2)
			{
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				obj.showConfirmWidget(arg0);
				return 0;
			}
			else if (count == 3)
			{
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				// A plain Action callback takes no arguments, so the Lua function is called
				// without parameters.
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 3);
				obj.showConfirmWidget(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 3);
				string arg2 = LuaInterface.ToLua.CheckString(L, 4);
				obj.showConfirmWidget(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5)
			{
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 3);
				string arg2 = LuaInterface.ToLua.CheckString(L, 4);
				bool arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
				obj.showConfirmWidget(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				// Counts below 2 or above 5 land here, for example a call with self only.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZWidget.showConfirmWidget");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showQueryWidget(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only counts 3, 5 and 6 are handled. A call with one extra string, count 4, is
			// rejected because the two strings after the callback must come as a pair.
			if (count == 3)
			{
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				// The Action<bool> delegate passes a single boolean back to the Lua function.
				System.Action<bool> arg1 = (System.Action<bool>)LuaInterface.ToLua.CheckDelegate<System.Action<bool>>(L, 3);
				obj.showQueryWidget(arg0, arg1);
				return 0;
			}
			else if (count == 5)
			{
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				System.Action<bool> arg1 = (System.Action<bool>)LuaInterface.ToLua.CheckDelegate<System.Action<bool>>(L, 3);
				string arg2 = LuaInterface.ToLua.CheckString(L, 4);
				string arg3 = LuaInterface.ToLua.CheckString(L, 5);
				obj.showQueryWidget(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 6)
			{
				YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				System.Action<bool> arg1 = (System.Action<bool>)LuaInterface.ToLua.CheckDelegate<System.Action<bool>>(L, 3);
				string arg2 = LuaInterface.ToLua.CheckString(L, 4);
				string arg3 = LuaInterface.ToLua.CheckString(L, 5);
				bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 6);
				obj.showQueryWidget(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// This message names the method, so a Lua stack trace shows which wrapper refused
				// the arguments.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZWidget.showQueryWidget");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hideConfirmWidget(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			obj.hideConfirmWidget();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showLoadingWidget(System.IntPtr L)
	{
		try
		{
			// Self plus one string; a second string or a missing one fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.showLoadingWidget(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hideLoadingWidget(System.IntPtr L)
	{
		try
		{
			// This and the other hide and show methods below that take no arguments accept only
			// self, so extra Lua arguments raise an error here.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			obj.hideLoadingWidget();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showNetworkErrorWidget(System.IntPtr L)
	{
		try
		{
			// No message or callback is passed; the widget is only told to show this view.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			obj.showNetworkErrorWidget();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hideNetworkErrorWidget(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			obj.hideNetworkErrorWidget();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showToast(System.IntPtr L)
	{
		try
		{
			// Self plus one string, which is forwarded to the widget as the toast text.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.showToast(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hideToast(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			YZWidget obj = (YZWidget)LuaInterface.ToLua.CheckObject<YZWidget>(L, 1);
			obj.hideToast();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject reads the slots without the type check that CheckObject does. If a slot
			// holds a value that is not a UnityEngine.Object, the cast throws and the catch below
			// reports it.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded == operator rather than C# reference
			// equality.
			bool o = arg0 == arg1;
			// The boolean is pushed as the single result that Lua's == expression receives.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
