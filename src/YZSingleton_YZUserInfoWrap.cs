/*
 * Lets Lua scripts use the generic YZSingleton<YZUserInfo> under a plain Lua name. Lua can build a
 * fresh wrapper with New or fetch the shared YZUserInfo through getInstance. No __eq is registered
 * because the base is object.
 */
using System;
using LuaInterface;

public class YZSingleton_YZUserInfoWrap
{
    public static void Register(LuaState L)
    {
        // A generic name with angle brackets cannot be a Lua identifier, so the name
        // YZSingleton_YZUserInfo is given explicitly.
        L.BeginClass(typeof(YZSingleton<YZUserInfo>), typeof(object), "YZSingleton_YZUserInfo");
        L.RegFunction("getInstance", getInstance);
        L.RegFunction("New", _CreateYZSingleton_YZUserInfo);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateYZSingleton_YZUserInfo(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only the parameterless constructor is bound; any argument makes New raise a Lua
            // error.
            if (count == 0)
            {
                YZSingleton<YZUserInfo> obj = new YZSingleton<YZUserInfo>();
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YZSingleton<YZUserInfo>.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int getInstance(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            // Lua receives the YZUserInfo object that getInstance returns, not a YZSingleton
            // wrapper.
            YZUserInfo instance = YZSingleton<YZUserInfo>.getInstance();
            ToLua.PushObject(L, instance);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
