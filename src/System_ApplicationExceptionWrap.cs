/*
 * Lets Lua build System.ApplicationException objects: New picks a constructor from the number of
 * Lua arguments, and __tostring maps Lua's tostring onto op_ToString.
 */
using System;
using LuaInterface;

public class System_ApplicationExceptionWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // Registering System.Exception as the base links this class table to the Exception
        // binding.
        L.BeginClass(typeof(System.ApplicationException), typeof(System.Exception));
        L.RegFunction("New", _CreateSystem_ApplicationException);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateSystem_ApplicationException(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // lua_gettop gives the argument count; 0, 1 and 2 arguments select the parameterless,
            // message and message-plus-inner-exception constructors.
            if (count == 0)
            {
                System.ApplicationException obj = new System.ApplicationException();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else if (count == 1)
            {
                string arg0 = ToLua.CheckString(L, 1);
                System.ApplicationException obj = new System.ApplicationException(arg0);
                ToLua.PushObject(L, obj);
                return 1;
            }
            else if (count == 2)
            {
                string arg0 = ToLua.CheckString(L, 1);
                // The second argument must be a wrapped System.Exception, which becomes the inner
                // exception.
                System.Exception arg1 = ToLua.CheckObject<System.Exception>(L, 2);
                System.ApplicationException obj = new System.ApplicationException(arg0, arg1);
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Three or more arguments match no constructor and raise a Lua error.
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.ApplicationException.New");
            }
        }
        catch (Exception e)
        {
            // Any .NET exception thrown by the checks or the constructor is turned into a Lua
            // error.
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
