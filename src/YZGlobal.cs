/*
 * On first use of YZGlobal the static constructor builds a "_Global" object carrying the event,
 * network, audio, Lua and widget managers. init clears the stored user ID and then initializes the
 * event, network and audio managers in that order, and startPush adds the push component once.
 */
using UnityEngine;

public class YZGlobal : MonoBehaviour {

    public static YZGlobal instance;

    static YZNetwork networkMgr;
    static YZEvent eventMgr;
    static YZAudio audioMgr;
    static YZPush pushMgr;
    static YZLuaManager luaManager;
    static YZWidget widgetMgr;

    static YZGlobal () {
        GameObject global = new GameObject();
        global.name = "_Global";
        instance = global.AddComponent<YZGlobal>();
        eventMgr = global.AddComponent<YZEvent>();
        networkMgr = global.AddComponent<YZNetwork>();
        audioMgr = global.AddComponent<YZAudio>();
        luaManager = global.AddComponent<YZLuaManager>();
        widgetMgr = global.AddComponent<YZWidget>();
        // Keeps all these managers alive across scene loads.
        DontDestroyOnLoad (global);
    }

    public void init () {
        YZSingleton<YZUserInfo>.getInstance().clearUID();
        eventMgr.init();
        networkMgr.init();
        audioMgr.init();
    }

    public void startPush() {
        if (pushMgr == null) {
            pushMgr = this.gameObject.AddComponent<YZPush>();
        }
    }

    void OnDestroy() {
        SocketClient.GetInstance().stop();
    }
}
