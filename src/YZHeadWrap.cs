/*
 * Lets Lua scripts use the YZHead component: Register builds a Lua class whose base is
 * MonoBehaviour and binds load, an __eq metamethod and the shared __tostring. Each callback checks
 * its arguments on the Lua stack, calls YZHead and returns the count of values it pushed, and any
 * exception becomes a Lua error.
 */
using System;
using LuaInterface;

public class YZHeadWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(YZHead), typeof(UnityEngine.MonoBehaviour));
        L.RegFunction("load", load);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int load(IntPtr L)
    {
        try
        {
            // Three values are needed because the YZHead instance itself sits at index 1, ahead of
            // head and url.
            ToLua.CheckArgsCount(L, 3);
            YZHead obj = (YZHead)ToLua.CheckObject<YZHead>(L, 1);
            string head = ToLua.CheckString(L, 2);
            string url = ToLua.CheckString(L, 3);
            // Lua passes head before url, but YZHead.load takes url first, so the order is swapped
            // here.
            obj.load(url, head);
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
