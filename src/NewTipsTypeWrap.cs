/*
 * Exposes the NewTipsType enum to Lua: Register builds an enum table holding kNormal and
 * IntToEnum, then installs Push and CheckType so generic ToLua marshalling can pass and test this
 * type.
 */
using System;
using LuaInterface;

public class NewTipsTypeWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginEnum(typeof(NewTipsType));
        L.RegVar("kNormal", get_kNormal, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        TypeTraits<NewTipsType>.Check = CheckType;
        StackTraits<NewTipsType>.Push = Push;
    }

    static void Push(IntPtr L, NewTipsType arg)
    {
        ToLua.Push(L, arg);
    }

    static bool CheckType(IntPtr L, int pos)
    {
        return TypeChecker.CheckEnumType(typeof(NewTipsType), L, pos);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kNormal(IntPtr L)
    {
        ToLua.Push(L, NewTipsType.kNormal);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // The cast truncates a fractional number, so 1.9 becomes 1, and nothing checks that the
        // result names a member.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        NewTipsType o = (NewTipsType)arg0;
        ToLua.Push(L, o);
        return 1;
    }
}
