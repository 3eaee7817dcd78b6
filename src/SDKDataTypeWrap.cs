/*
 * Publishes SDKDataType to Lua as an enum table. Register must keep BeginEnum first and EndEnum
 * last, because every RegVar and RegFunction call between them adds an entry to the table that
 * BeginEnum opened. After the table is closed, the CheckType and Push delegates go into the
 * generic TypeTraits and StackTraits slots, so code that marshals SDKDataType through those slots
 * uses this class's type test and push. Each getter is a native-callable Lua C function that
 * pushes a fixed value.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for SDKDataType, giving scripts each data type as a read-only field plus IntToEnum.
/// </summary>
public class SDKDataTypeWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginEnum(typeof(SDKDataType));
        // The null setter argument leaves each entry without a write path, so Lua gets these
        // values only through their getters.
        L.RegVar("kReady", get_kReady, null);
        L.RegVar("kLogin", get_kLogin, null);
        L.RegVar("kLoginCallback", get_kLoginCallback, null);
        L.RegVar("kShare", get_kShare, null);
        L.RegVar("kShareCallback", get_kShareCallback, null);
        L.RegVar("kOpenWifiSetting", get_kOpenWifiSetting, null);
        L.RegVar("kChangeUserIcon", get_kChangeUserIcon, null);
        L.RegVar("kChangeUserIconCallback", get_kChangeUserIconCallback, null);
        L.RegVar("kSwitchAccount", get_kSwitchAccount, null);
        L.RegVar("kInviteFriend", get_kInviteFriend, null);
        L.RegVar("kInviteFriendCallback", get_kInviteFriendCallback, null);
        L.RegVar("kPlayAd", get_kPlayAd, null);
        L.RegVar("kPlayAdCallback", get_kPlayAdCallback, null);
        L.RegVar("kNoUpdateApkCallback", get_kNoUpdateApkCallback, null);
        L.RegVar("kGenerateInfo", get_kGenerateInfo, null);
        L.RegVar("kCopyText", get_kCopyText, null);
        L.RegVar("kInviteCodeCallback", get_kInviteCodeCallback, null);
        // IntToEnum lets Lua turn a raw number into an SDKDataType value.
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        // These assignments set process-wide delegates for SDKDataType, so registering a second
        // time only replaces them with the same methods.
        TypeTraits<SDKDataType>.Check = CheckType;
        StackTraits<SDKDataType>.Push = Push;
    }

    static void Push(IntPtr L, SDKDataType arg)
    {
        // Delegates to the shared ToLua.Push overload, which is what StackTraits calls for this
        // enum.
        ToLua.Push(L, arg);
    }

    static bool CheckType(IntPtr L, int pos)
    {
        // Returns true only when the slot at pos holds an SDKDataType value as TypeChecker sees
        // it; used when ToLua must tell overloads apart.
        return TypeChecker.CheckEnumType(typeof(SDKDataType), L, pos);
    }

    /// <summary>
    /// The attribute marks the method as a reverse-callback from native Lua code, which
    /// ahead-of-time compiled runtimes need before a static method can be handed to native code as
    /// a function pointer.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kReady(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kReady);
        // Returning 1 tells Lua that one result was left on the stack.
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kLogin(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kLogin);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kLoginCallback(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kLoginCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kShare(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kShare);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kShareCallback(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kShareCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kOpenWifiSetting(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kOpenWifiSetting);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kChangeUserIcon(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kChangeUserIcon);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kChangeUserIconCallback(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kChangeUserIconCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kSwitchAccount(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kSwitchAccount);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kInviteFriend(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kInviteFriend);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kInviteFriendCallback(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kInviteFriendCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kPlayAd(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kPlayAd);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kPlayAdCallback(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kPlayAdCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kNoUpdateApkCallback(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kNoUpdateApkCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kGenerateInfo(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kGenerateInfo);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kCopyText(IntPtr L)
    {
        ToLua.Push(L, SDKDataType.kCopyText);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kInviteCodeCallback(IntPtr L)
    {
        // Same pattern as every getter above: push the constant, report one result.
        ToLua.Push(L, SDKDataType.kInviteCodeCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber gives 0 for an argument that is not a number, and the double-to-int cast
        // truncates toward zero, so 2.9 yields 2 and -1.5 yields -1.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // The cast accepts any int, so an out-of-range number still produces an SDKDataType value
        // with no named member.
        SDKDataType o = (SDKDataType)arg0;
        ToLua.Push(L, o);
        return 1;
    }
}
