/// <summary>
/// Exposes the MusicType enum to Lua. Register builds a Lua enum table with three read-only members
/// (null setters) and an IntToEnum function, then installs type-check and push hooks for MusicType
/// values. Each getter pushes its value boxed as System.Enum and returns 1, the number of results
/// left on the Lua stack.
/// </summary>
public class MusicTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(MusicType));
		L.RegVar("kHall", get_kHall, null);
		L.RegVar("kGameNormal", get_kGameNormal, null);
		L.RegVar("kGameBetsAll", get_kGameBetsAll, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These hooks let generic binding code test and push MusicType arguments without
		// reflection.
		LuaInterface.TypeTraits<MusicType>.Check = CheckType;
		LuaInterface.StackTraits<MusicType>.Push = Push;
	}

	static void Push(System.IntPtr L, MusicType arg)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)arg);
	}

	static bool CheckType(System.IntPtr L, int pos)
	{
		return LuaInterface.TypeChecker.CheckEnumType(typeof(MusicType), L, pos);
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_kHall(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)MusicType.kHall);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_kGameNormal(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)MusicType.kGameNormal);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_kGameBetsAll(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)MusicType.kGameBetsAll);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber yields a double, and the int cast truncates toward zero, so 2.7 becomes 2.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// C# enum casts accept any int, so undefined numbers pass through unchanged.
		MusicType o = (MusicType)arg0;
		LuaInterface.ToLua.Push(L, (System.Enum)o);
		return 1;
	}
}
