/*
 * Owns the single Lua state that links C# and Lua. Awake records the instance, and startLuaManager
 * runs init once to build the state, register bindings, delegates, the per-frame looper and
 * coroutines, extend the search path, load startLua and start push. bindLuaScript turns a module
 * into a per-object instance, CallMethod calls module functions by name, and OnDestroy tears
 * everything down.
 */
using UnityEngine;
using System;
using LuaInterface;

public class YZLuaManager : MonoBehaviour {

    LuaState lua;
    LuaResLoader resLoad;
    LuaLooper looper;
    bool bInit;

    private static YZLuaManager _instance = null;

    public static YZLuaManager getInstance() {
        return _instance;
    }

    void Awake() {
        _instance = transform.GetComponent<YZLuaManager>();
    }

    public static void startLuaManager() {
        if (_instance != null) {
            _instance.init();
        }
    }

    void init() {
        // Repeated calls are ignored once init has completed; bInit is set only at the very end.
        if (bInit) {
            return;
        }
        resLoad = new LuaResLoader();
        lua = new LuaState();
        lua.Start();
        LuaBinder.Bind(lua);
        DelegateFactory.Init();
        looper = this.gameObject.AddComponent<LuaLooper>();
        looper.luaState = lua;

        LuaCoroutine.Register(lua, this);

        //init lua search path
        lua.Require("initPath");
        // getPathList returns a '|'-separated list of folders relative to LuaConst.luaDir; if the
        // global is not a function, no paths are added.
        LuaFunction f = lua["getPathList"] as LuaFunction;
        if (f != null) {
            string strPathList = f.Invoke<string>();
            initSearchPath(strPathList);
            f.Dispose();
        }

        lua.Require("startLua");
        YZGlobal.instance.startPush();
        bInit = true;
    }

    void initSearchPath(string strPathList) {
		if (string.IsNullOrEmpty(strPathList)) {
			return;
		}
        // "ui||net|" splits into ui, empty, net and empty; the empty parts are skipped, so only
        // luaDir/ui and luaDir/net are added.
        string[] strValue = strPathList.Split( new char[] {'|'} );
		for (int i = 0; i < strValue.Length; i++) {
            if (string.IsNullOrEmpty(strValue[i])) {
                continue;
            }
            lua.AddSearchPath(string.Format("{0}/{1}", LuaConst.luaDir, strValue[i]));
        }
    }

    /// <summary>
    /// Needs init to have run, since lua is null before it; returns null when the name is empty,
    /// the module yields no table or the table has no New.
    /// </summary>
    public LuaTable bindLuaScript(string strLuaFile, MonoBehaviour monoTarget, GameObject goTarget, Transform tfTarget) {
        if (string.IsNullOrEmpty(strLuaFile)) {
            return null;
        }
        LuaTable obj = lua.Require<LuaTable>(strLuaFile);
        if (obj == null) {
            return null;
        }

        // 调用脚本New方法，将MonoBehaviour的组件传给Lua
        LuaFunction newFunc = obj.GetLuaFunction("New");
        if (newFunc == null) {
            return null;
        }
        // New receives the module table first, as in a Lua method call, then the component,
        // GameObject and Transform; the references to New and the module are released once the
        // instance exists.
        LuaTable luaObj = newFunc.Invoke<LuaTable, MonoBehaviour, GameObject, Transform, LuaTable>(obj, monoTarget, goTarget, tfTarget);
        newFunc.Dispose();
        obj.Dispose();

        return luaObj;
    }

    public void CallMethod(string module, string funcName, params object[] args) {
        string funcStr = module + "." + funcName;
        //执行模块的函数
        LuaTable luaBehaviour = lua.GetTable(module);
        LuaFunction func = lua.GetFunction(funcStr);
        // For example, CallMethod("Login", "OnShow", 1) runs Login.OnShow(Login, 1); up to seven
        // arguments are passed, and with more, nothing is called though the references are still
        // released.
        if (luaBehaviour != null && func != null) {
            int nCount = args.Length;
            if (nCount == 0) {
                func.Call(luaBehaviour);
            } else if (nCount == 1) {
                func.Call(luaBehaviour, args[0]);
            } else if (nCount == 2) {
                func.Call(luaBehaviour, args[0], args[1]);
            } else if (nCount == 3) {
                func.Call(luaBehaviour, args[0], args[1], args[2]);
            } else if (nCount == 4) {
                func.Call(luaBehaviour, args[0], args[1], args[2], args[3]);
            } else if (nCount == 5) {
                func.Call(luaBehaviour, args[0], args[1], args[2], args[3], args[4]);
            } else if (nCount == 6) {
                func.Call(luaBehaviour, args[0], args[1], args[2], args[3], args[4], args[5]);
            } else if (nCount == 7) {
                func.Call(luaBehaviour, args[0], args[1], args[2], args[3], args[4], args[5], args[6]);
            }

            luaBehaviour.Dispose();
            func.Dispose();
        }
    }

    void OnDestroy() {
        if (resLoad != null) {
            resLoad.Dispose();
            resLoad = null;
        }
        if (looper != null) {
            looper.Destroy();
        }
        if (lua != null) {
            lua.CheckTop();
            lua.Dispose();
            lua = null;
        }
    }
}
