/*
 * Attaches a Lua object to a GameObject and forwards Unity lifecycle calls to it. Awake names the
 * Lua module after the GameObject, asks YZLuaManager to create an instance, caches its lifecycle
 * functions and pushes event 119 with the object and table. The other callbacks call the cached
 * functions with the table as self, and OnDestroy calls Lua OnDestroy before releasing every
 * reference.
 */
using System;
using UnityEngine;
using LuaInterface;

public class YZLuaBehaviour : MonoBehaviour {

    string strLuaFile = string.Empty;
    LuaTable luaObj;

    private LuaFunction awake;
    private LuaFunction start;
    private LuaFunction update;

    private LuaFunction onEnable;
    private LuaFunction onDisable;
    private LuaFunction onDestroy;

    public LuaTable getLuaObject() {
        return luaObj;
    }

    void Awake() {
        // Instantiated prefabs carry a "(Clone)" suffix, so "ShopPanel(Clone)" loads module
        // "ShopPanel"; this needs the Lua manager to be initialized already.
        strLuaFile = this.gameObject.name.Replace("(Clone)", string.Empty);
        if (!string.IsNullOrEmpty(strLuaFile)) {
            luaObj = YZLuaManager.getInstance().bindLuaScript(strLuaFile, this, this.gameObject, this.transform);
            // lua object has been binded
            if (luaObj != null) {
                awake = luaObj.GetLuaFunction("Awake");
                start = luaObj.GetLuaFunction("Start");
                update = luaObj.GetLuaFunction("Update");

                onEnable = luaObj.GetLuaFunction("OnEnable");
                onDisable = luaObj.GetLuaFunction("OnDisable");
                onDestroy = luaObj.GetLuaFunction("OnDestroy");

                YZEvent.pushEvent(119, gameObject, luaObj);
            }
        }
        // call lua awake function first (if exist)
        if (awake != null) {
            awake.Call(luaObj, transform);
        }
    }

    void Start() {
        if (start != null) {
            start.Call(luaObj);
        }
    }
    
    void Update() {
        if (update != null) {
            update.Call(luaObj);
        }
    }

	void OnEnable() {
        if (onEnable != null) {
            onEnable.Call(luaObj);
        }
	}

    void OnDisable() {
        if (onDisable != null) {
            onDisable.Call(luaObj);
        }
    }

    public LuaTable getObjTable() {
        return luaObj;
    }

    void OnDestroy() {
        if (onDestroy != null) {
			// Lua OnDestroy runs while the functions and table are still valid; they are disposed
			// only after it.
			onDestroy.Call(luaObj);
		}
		if (awake != null) {
			awake.Dispose();
			awake = null;
		}
		if (start != null) {
			start.Dispose();
			start = null;
		}
		if (update != null) {
			update.Dispose();
			update = null;
		}
        if (onEnable != null) {
			onEnable.Dispose();
			onEnable = null;
		}
        if (onDisable != null) {
			onDisable.Dispose();
			onDisable = null;
		}
		if (onDestroy != null) {
			onDestroy.Dispose();
			onDestroy = null;
		}
		if (luaObj != null) {
			luaObj.Dispose();
			luaObj = null;
		}
    }
}
