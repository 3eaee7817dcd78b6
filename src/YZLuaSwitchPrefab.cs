/*
 * Binds the Lua module named in the inspector to this object and forwards Unity lifecycle calls to
 * it, with an extra OnCreateWidget hook. show passes an integer to Lua OnShow. It then hands
 * OnCreateWidget three JSON objects built from the serialized fields: the item, left and right
 * names under keys "1" to "3", and the tab and prefab name arrays as 1-based maps with a length
 * entry.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using LitJson;

public class YZLuaSwitchPrefab : MonoBehaviour {

    [SerializeField]
    string strLuaFile = string.Empty;
    [SerializeField]
    string[] strTabName = new string[0];
    [SerializeField]
    string[] strPrefabName = new string[0];
    [SerializeField]
    string strItemName;
    [SerializeField]
    string strLeftName;
    [SerializeField]
    string strRightName;

    private LuaTable luaObj;
    private LuaFunction awake;
    private LuaFunction start;
    private LuaFunction update;

    private LuaFunction onEnable;
    private LuaFunction onDisable;
    private LuaFunction onDestroy;
    private LuaFunction onCreateWidget;

	void Awake () {
        if (!string.IsNullOrEmpty(strLuaFile)) {
            luaObj = YZLuaManager.getInstance().bindLuaScript(strLuaFile, this, this.gameObject, this.transform);
            if (luaObj != null) {
                awake = luaObj.GetLuaFunction("Awake");
                start = luaObj.GetLuaFunction("Start");
                update = luaObj.GetLuaFunction("Update");

                onEnable = luaObj.GetLuaFunction("OnEnable");
                onDisable = luaObj.GetLuaFunction("OnDisable");
                onDestroy = luaObj.GetLuaFunction("OnDestroy");
                onCreateWidget = luaObj.GetLuaFunction("OnCreateWidget");
            }
        }
        if (awake != null) {
            awake.Call(luaObj, transform);
        }
	}

    public void show (int nParam) {
        // Call only after Awake has bound a Lua object; OnShow itself is optional.
        if (luaObj.GetLuaFunction("OnShow") != null) {
            luaObj.GetLuaFunction("OnShow").Call (luaObj, nParam);
            YZDebug.Log ("nParam=" + nParam);
        }
        if (onCreateWidget != null) {
            Hashtable data = new Hashtable();
            data.Add("1", strItemName);
            data.Add("2", strLeftName);
            data.Add("3", strRightName);
            onCreateWidget.Call(luaObj, mapToJsonData(data), arrayToJson(strTabName), arrayToJson(strPrefabName));
        }
    }
	
	void Start () {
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

    void OnDestroy() {
        // As in the other callbacks, Lua OnDestroy runs before the function references are
        // released.
        if (onDestroy != null) {
			onDestroy.Call(luaObj);
		}
        if (onCreateWidget != null) {
			onCreateWidget.Dispose();
			onCreateWidget = null;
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
    }

    /// <summary>
    /// For example, {"a","b"} becomes {1:"a", 2:"b", "length":2} and then JSON
    /// {"1":"a","2":"b","length":"2"}, with key order following the Hashtable; an empty array still
    /// yields {"length":"0"}.
    /// </summary>
    JsonData arrayToJson(string[] array) {
        Hashtable data = new Hashtable();
        for (int i = 0; i < array.Length; ++i) {
            data.Add(i + 1, array[i]);
        }
        data.Add("length", array.Length);
        return mapToJsonData(data);
    }

    JsonData mapToJsonData(Hashtable data) {
    	if (data == null || data.Count <= 0){
    		// 空数据与JsonData反序列化失败，返回一个空字符
    		return string.Empty; 
    	}
    	
    	StringBuilder sb = new StringBuilder("{");
    	foreach (DictionaryEntry entry in data) {
    		string key = entry.Key.ToString();
    		object val = entry.Value;
    		// Every value is written quoted, so numbers reach Lua as strings, and a null value
    		// becomes "" because null plus an empty string is empty.
    		sb.Append("\"" + key + "\":\"" + filterChar(val + string.Empty) + "\",");
    	}
    	//移除最后一个逗号
    	sb.Remove(sb.Length -1, 1);
    	// The count check above guarantees at least one entry, so there is always a trailing comma
    	// to remove.
    	sb.Append("}");
    	return JsonMapper.ToObject(sb.ToString());
    }

    string filterChar(string value) {
    	return YZTools.filterChar(value);
    }

}
