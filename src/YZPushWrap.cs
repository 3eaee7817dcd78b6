/*
 * Lets Lua scripts use the YZPush component: init, two getters that each return a LuaTable held by
 * the component, and __eq and __tostring metamethods. Every instance call expects the YZPush
 * object at index 1, as Lua's colon syntax supplies it.
 */
using System;
using LuaInterface;

public class YZPushWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(YZPush), typeof(UnityEngine.MonoBehaviour));
        L.RegFunction("init", init);
        L.RegFunction("getLuaObject", getLuaObject);
        L.RegFunction("getObjTable", getObjTable);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int init(IntPtr L)
    {
        try
        {
            // init takes no arguments of its own; the one required value is the instance. So
            // push.init() without self fails the count check, while push:init() passes.
            ToLua.CheckArgsCount(L, 1);
            YZPush obj = (YZPush)ToLua.CheckObject<YZPush>(L, 1);
            obj.init();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int getLuaObject(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            YZPush obj = (YZPush)ToLua.CheckObject<YZPush>(L, 1);
            // The component supplies the table, which is returned to Lua as one value.
            LuaTable table = obj.getLuaObject();
            ToLua.Push(L, table);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int getObjTable(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            YZPush obj = (YZPush)ToLua.CheckObject<YZPush>(L, 1);
            // Same shape as getLuaObject, but reads the component's other table.
            LuaTable table = obj.getObjTable();
            ToLua.Push(L, table);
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
            // The == here is UnityEngine.Object's operator, so a destroyed YZPush equals nil on
            // the Lua side.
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
