using System;
using LuaInterface;

/// <summary>
/// Registers its values into the same SDKCommand enum table that SDKCommandWrap also uses.
/// </summary>
public class SDKDataTypeWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // The names kLogin and kLoginCallback also appear in SDKCommandWrap. Whichever binder
        // registers later supplies the getter Lua sees for those names.
        L.BeginEnum(typeof(SDKCommand));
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
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        // Assigning these static hooks again replaces whatever SDKCommandWrap set, so the binder
        // registered last owns them.
        TypeTraits<SDKCommand>.Check = CheckType;
        StackTraits<SDKCommand>.Push = Push;
    }

    static void Push(IntPtr L, SDKCommand arg)
    {
        ToLua.Push(L, arg);
    }

    static bool CheckType(IntPtr L, int pos)
    {
        return TypeChecker.CheckEnumType(typeof(SDKCommand), L, pos);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kReady(IntPtr L)
    {
        // Reading kReady from Lua gives the SDKCommand value kCheckAutoLogin.
        ToLua.Push(L, SDKCommand.kCheckAutoLogin);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kLogin(IntPtr L)
    {
        ToLua.Push(L, SDKCommand.kLogin);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kLoginCallback(IntPtr L)
    {
        ToLua.Push(L, SDKCommand.kLoginCallback);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kShare(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kShareCallback(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kOpenWifiSetting(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kChangeUserIcon(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kChangeUserIconCallback(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kSwitchAccount(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kInviteFriend(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kInviteFriendCallback(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kPlayAd(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kPlayAdCallback(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kNoUpdateApkCallback(IntPtr L)
    {
        // Reading kNoUpdateApkCallback from Lua gives the SDKCommand value kCheckForceUpgrade.
        ToLua.Push(L, SDKCommand.kCheckForceUpgrade);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kGenerateInfo(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kCopyText(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_kInviteCodeCallback(IntPtr L)
    {
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // The value is truncated like the other IntToEnum functions and is not checked against
        // declared members.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        SDKCommand o = (SDKCommand)arg0;
        ToLua.Push(L, o);
        return 1;
    }
}
