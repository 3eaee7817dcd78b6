/*
 * Lets Lua scripts use the YZLuaBehaviour component. Register builds a Lua class whose base is
 * MonoBehaviour with two table getters plus __eq and __tostring metamethods. Each getter takes the
 * instance at index 1 and returns one LuaTable that the component provides.
 */
using System;
using LuaInterface;

public class YZLuaBehaviourWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(YZLuaBehaviour), typeof(UnityEngine.MonoBehaviour));
        L.RegFunction("getLuaObject", getLuaObject);
        L.RegFunction("getObjTable", getObjTable);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int getLuaObject(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            YZLuaBehaviour obj = (YZLuaBehaviour)ToLua.CheckObject<YZLuaBehaviour>(L, 1);
            // The table comes from the component and is pushed as the single return value, so Lua
            // sees exactly one result.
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
            YZLuaBehaviour obj = (YZLuaBehaviour)ToLua.CheckObject<YZLuaBehaviour>(L, 1);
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
            // ToObject yields null for nil, and the cast throws for a value that is not a
            // UnityEngine.Object; the catch below turns that into a Lua error.
            UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Uses UnityEngine.Object's overloaded ==, so a destroyed component compares equal to
            // nil rather than by reference alone.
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
