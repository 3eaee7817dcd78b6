/*
 * Lets Lua scripts use YZNetwork's static command API: registering and unregistering handlers by
 * command number and sending packets. The functions are static, so there is no self: index 1 is
 * the command number. Handlers arrive as Lua functions converted to Action<JsonData>. Outgoing
 * packets arrive as Lua tables and are converted to a Hashtable before YZNetwork sees them.
 */
using System;
using LuaInterface;

public class YZNetworkWrap
{
    public static void Register(LuaState L)
    {
        // The Lua class inherits from the binding for AbstractNetCallback, not from MonoBehaviour.
        L.BeginClass(typeof(YZNetwork), typeof(AbstractNetCallback));
        L.RegFunction("regNetworkCmd", regNetworkCmd);
        L.RegFunction("unregNetworkCmd", unregNetworkCmd);
        L.RegFunction("sendNetworkCmd", sendNetworkCmd);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int regNetworkCmd(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // luaL_checknumber returns a double, and the cast truncates toward zero, so 3.7
            // becomes command 3. A value that is not a number raises a Lua error.
            int nCmd = (int)LuaDLL.luaL_checknumber(L, 1);
            // CheckDelegate requires a callable matching Action<JsonData> and wraps it so it can
            // be handed to YZNetwork with nCmd.
            System.Action<LitJson.JsonData> fp = (System.Action<LitJson.JsonData>)ToLua.CheckDelegate<System.Action<LitJson.JsonData>>(L, 2);
            YZNetwork.regNetworkCmd(nCmd, fp);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int unregNetworkCmd(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            int nCmd = (int)LuaDLL.luaL_checknumber(L, 1);
            // The handler is converted the same way as in regNetworkCmd before it is passed to
            // unregNetworkCmd.
            System.Action<LitJson.JsonData> fp = (System.Action<LitJson.JsonData>)ToLua.CheckDelegate<System.Action<LitJson.JsonData>>(L, 2);
            YZNetwork.unregNetworkCmd(nCmd, fp);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int sendNetworkCmd(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            int nCmd = (int)LuaDLL.luaL_checknumber(L, 1);
            LuaTable oPacket = ToLua.CheckLuaTable(L, 2);
            // The Lua table is turned into a dictionary table and then a Hashtable, so YZNetwork
            // receives a C# collection, not a LuaTable.
            int result = YZNetwork.sendNetworkCmd(nCmd, oPacket.ToDictTable().ToHashtable());
            // YZNetwork's int result goes back to Lua as one integer.
            LuaDLL.lua_pushinteger(L, result);
            return 1;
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
