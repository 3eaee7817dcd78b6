/*
 * Lets Lua scripts use the YZNetworkResource component, with an __eq and a __tostring metamethod.
 * Its load binding maps one Lua name onto two C# overloads, choosing between them by how many
 * values Lua passed.
 */
using System;
using LuaInterface;

public class YZNetworkResourceWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(YZNetworkResource), typeof(UnityEngine.MonoBehaviour));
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
            // load is overloaded, so the stack size picks the overload, in place of a
            // CheckArgsCount call. The count includes the component at index 1.
            int count = LuaDLL.lua_gettop(L);

            if (count == 2)
            {
                // Two values means the component and a url, which go to the one-argument load.
                YZNetworkResource obj = (YZNetworkResource)ToLua.CheckObject<YZNetworkResource>(L, 1);
                string url = ToLua.CheckString(L, 2);
                obj.load(url);
                return 0;
            }

            if (count == 3)
            {
                YZNetworkResource obj = (YZNetworkResource)ToLua.CheckObject<YZNetworkResource>(L, 1);
                string url = ToLua.CheckString(L, 2);
                // A third value is read as a Vector3 and passed to the two-argument load.
                UnityEngine.Vector3 extra = ToLua.ToVector3(L, 3);
                obj.load(url, extra);
                return 0;
            }

            // Any other count, such as a missing url or extra values, raises a Lua error naming
            // the method.
            return LuaDLL.luaL_throw(L, "invalid arguments to method: YZNetworkResource.load");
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
