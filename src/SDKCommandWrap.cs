/*
 * Gives Lua scripts the seven SDKCommand values plus IntToEnum. Register opens the enum table with
 * BeginEnum, adds one getter per value and the converter, closes it with EndEnum, then sets the
 * TypeTraits and StackTraits hooks that ToLua consults when another binding checks or pushes an
 * SDKCommand argument.
 */
using System;
using LuaInterface;

public class SDKCommandWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginEnum(typeof(SDKCommand));
        // No setter is passed, so Lua reads these values through the getters only.
        L.RegVar("kCheckForceUpgrade", get_kCheckForceUpgrade, null);
        L.RegVar("kCheckAutoLogin", get_kCheckAutoLogin, null);
        L.RegVar("kLogin", get_kLogin, null);
        L.RegVar("kLoginCallback", get_kLoginCallback, null);
        L.RegVar("kFlushUI", get_kFlushUI, null);
        L.RegVar("kFlushUIFinished", get_kFlushUIFinished, null);
        L.RegVar("kExecuteRecharge", get_kExecuteRecharge, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        TypeTraits<SDKCommand>.Check = CheckType;
        StackTraits<SDKCommand>.Push = Push;
    }

    static void Push(IntPtr L, SDKCommand arg)
    {
        ToLua.Push(L, arg);
    }

    static bool CheckType(IntPtr L, int pos)
    {
        // Reports whether the Lua value at stack slot pos is an SDKCommand, for callers deciding
        // between overloads.
        return TypeChecker.CheckEnumType(typeof(SDKCommand), L, pos);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kCheckForceUpgrade(IntPtr L)
    {
        // Pushes one value and returns 1, the count of results Lua takes from the stack.
        ToLua.Push(L, SDKCommand.kCheckForceUpgrade);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kCheckAutoLogin(IntPtr L)
    {
        ToLua.Push(L, SDKCommand.kCheckAutoLogin);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kLogin(IntPtr L)
    {
        ToLua.Push(L, SDKCommand.kLogin);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kLoginCallback(IntPtr L)
    {
        ToLua.Push(L, SDKCommand.kLoginCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kFlushUI(IntPtr L)
    {
        ToLua.Push(L, SDKCommand.kFlushUI);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kFlushUIFinished(IntPtr L)
    {
        ToLua.Push(L, SDKCommand.kFlushUIFinished);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kExecuteRecharge(IntPtr L)
    {
        ToLua.Push(L, SDKCommand.kExecuteRecharge);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // A non-number argument is read as 0, and the cast truncates, so 3.8 gives 3; any int is
        // accepted and cast to SDKCommand even if no named member has that value.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        SDKCommand o = (SDKCommand)arg0;
        ToLua.Push(L, o);
        return 1;
    }
}
