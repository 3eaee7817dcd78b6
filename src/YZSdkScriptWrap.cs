/*
 * Lets Lua scripts use YZSdkScript's static SDK bridge: calling SDK functions by command, passing
 * SDK messages back in, checking for auto-login, logging in and creating recharge orders. All five
 * are static, so argument numbering starts at index 1 with no self. Each callback checks the exact
 * argument count, converts numbers to int, and pushes no return value apart from the equality
 * metamethod.
 */
using System;
using System.Collections;
using LuaInterface;

public class YZSdkScriptWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(YZSdkScript), typeof(UnityEngine.MonoBehaviour));
        L.RegFunction("callSDKFunction", callSDKFunction);
        L.RegFunction("receiveSDKData", receiveSDKData);
        L.RegFunction("checkAutoLogin", checkAutoLogin);
        L.RegFunction("login", login);
        L.RegFunction("createRechargeOrder", createRechargeOrder);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int callSDKFunction(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // CheckObject is given typeof(SDKCommand) and its result is cast, so a value of
            // another type raises a Lua error before the SDK is called.
            SDKCommand eCmd = (SDKCommand)ToLua.CheckObject(L, 1, typeof(SDKCommand));
            // The parameters are read with CheckObject<Hashtable>, not converted from a LuaTable
            // as sendNetworkCmd in YZNetworkWrap does.
            Hashtable vParam = (Hashtable)ToLua.CheckObject<Hashtable>(L, 2);
            YZSdkScript.callSDKFunction(eCmd, vParam);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int receiveSDKData(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // The SDK message arrives as one string and is forwarded as is.
            string msg = ToLua.CheckString(L, 1);
            YZSdkScript.receiveSDKData(msg);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int checkAutoLogin(IntPtr L)
    {
        try
        {
            // Zero arguments are required, so any value passed from Lua fails the count check.
            ToLua.CheckArgsCount(L, 0);
            YZSdkScript.checkAutoLogin();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int login(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // The double from Lua is truncated to int, so 2.9 becomes 2.
            int param1 = (int)LuaDLL.luaL_checknumber(L, 1);
            YZSdkScript.login(param1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int createRechargeOrder(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // Both numbers are truncated separately: 12.9 and 3.2 become 12 and 3.
            int paramInt1 = (int)LuaDLL.luaL_checknumber(L, 1);
            int paramInt2 = (int)LuaDLL.luaL_checknumber(L, 2);
            YZSdkScript.createRechargeOrder(paramInt1, paramInt2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
            bool equal = left == right;
            LuaDLL.lua_pushboolean(L, equal);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
