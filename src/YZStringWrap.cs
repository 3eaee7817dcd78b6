/*
 * Lets Lua scripts read YZString's text values, such as button labels and login or update
 * messages, as fields. Register binds New, __tostring and fifteen read-only variables. Each
 * variable has a tiny getter, and every getter goes through one shared helper that pushes the
 * string and converts errors. Because access goes through getters, Lua reads the value YZString
 * holds at the moment of each access.
 */
using System;
using LuaInterface;

public class YZStringWrap
{
    public static void Register(LuaState L)
    {
        // The base is object rather than MonoBehaviour, so only New and __tostring are bound as
        // functions, with no __eq.
        L.BeginClass(typeof(YZString), typeof(object));
        L.RegFunction("New", _CreateYZString);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Each name gets a getter and a null setter, so Lua can read these fields but has no
        // setter to assign through. All fifteen follow this pattern.
        L.RegVar("STR_BUTTON_RETRY", get_STR_BUTTON_RETRY, null);
        L.RegVar("STR_BUTTON_OK", get_STR_BUTTON_OK, null);
        L.RegVar("STR_BUTTON_CANCEL", get_STR_BUTTON_CANCEL, null);
        L.RegVar("STR_LOGIN_INITING_USER_INFO", get_STR_LOGIN_INITING_USER_INFO, null);
        L.RegVar("STR_LOGIN_ENTERING", get_STR_LOGIN_ENTERING, null);
        L.RegVar("STR_LOGIN_VERSION_WAS_FORBIDDEN_LOGIN", get_STR_LOGIN_VERSION_WAS_FORBIDDEN_LOGIN, null);
        L.RegVar("STR_LOGIN_INITING_USER_INFO_ERROR", get_STR_LOGIN_INITING_USER_INFO_ERROR, null);
        L.RegVar("STR_LOGIN_EXTRACTING", get_STR_LOGIN_EXTRACTING, null);
        L.RegVar("STR_LOGIN_UNZIPING", get_STR_LOGIN_UNZIPING, null);
        L.RegVar("STR_LOGIN_CHECKING", get_STR_LOGIN_CHECKING, null);
        L.RegVar("STR_LOGIN_UPDATE_FAILED", get_STR_LOGIN_UPDATE_FAILED, null);
        L.RegVar("STR_LOGIN_UPDATE_PROGRESS", get_STR_LOGIN_UPDATE_PROGRESS, null);
        L.RegVar("STR_LOGIN_SERVER_MAINTENANCING", get_STR_LOGIN_SERVER_MAINTENANCING, null);
        L.RegVar("STR_LOGIN_DOMAIN_ERROR", get_STR_LOGIN_DOMAIN_ERROR, null);
        L.RegVar("STR_LOGIN_CHECKING_SERVER", get_STR_LOGIN_CHECKING_SERVER, null);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateYZString(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // New accepts no arguments; YZString.New(x) raises a Lua error instead of
            // constructing.
            if (count == 0)
            {
                YZString obj = new YZString();
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YZString.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Shared body for every getter below: it pushes one string and reports one return value. It
    /// has no MonoPInvokeCallback attribute because it is never registered with Lua and is reached
    /// only from the getters.
    /// </summary>
    static int PushConstant(IntPtr L, string value)
    {
        try
        {
            // Any exception while pushing becomes a Lua error here, so each getter gets error
            // handling without a try block of its own.
            LuaDLL.lua_pushstring(L, value);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Runs each time Lua reads YZString.STR_BUTTON_RETRY and returns the current C# value.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_BUTTON_RETRY(IntPtr L)
    {
        return PushConstant(L, YZString.STR_BUTTON_RETRY);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_BUTTON_OK(IntPtr L)
    {
        return PushConstant(L, YZString.STR_BUTTON_OK);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_BUTTON_CANCEL(IntPtr L)
    {
        return PushConstant(L, YZString.STR_BUTTON_CANCEL);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_INITING_USER_INFO(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_INITING_USER_INFO);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_ENTERING(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_ENTERING);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_VERSION_WAS_FORBIDDEN_LOGIN(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_VERSION_WAS_FORBIDDEN_LOGIN);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_INITING_USER_INFO_ERROR(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_INITING_USER_INFO_ERROR);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_EXTRACTING(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_EXTRACTING);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_UNZIPING(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_UNZIPING);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_CHECKING(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_CHECKING);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_UPDATE_FAILED(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_UPDATE_FAILED);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_UPDATE_PROGRESS(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_UPDATE_PROGRESS);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_SERVER_MAINTENANCING(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_SERVER_MAINTENANCING);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_DOMAIN_ERROR(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_DOMAIN_ERROR);
    }

    /// <summary>
    /// Last of the fifteen getters. A new constant needs both a getter like this and a RegVar line
    /// in Register.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_STR_LOGIN_CHECKING_SERVER(IntPtr L)
    {
        return PushConstant(L, YZString.STR_LOGIN_CHECKING_SERVER);
    }
}
