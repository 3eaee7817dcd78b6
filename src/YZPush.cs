/*
 * Binds the Lua script "G_Push" to this object and forwards Unity lifecycle callbacks to the
 * functions of the same name on the returned Lua table. Awake looks up each function once and
 * caches it. Each callback passes the table as its first argument and is skipped when that
 * function is absent. OnDestroy calls the Lua OnDestroy before disposing every cached function and
 * the table.
 */
using UnityEngine;
using LuaInterface;

// ------------------------------------
// 推送脚本
// ------------------------------------
public class YZPush : MonoBehaviour
{
	/// <summary>
	/// Lua table returned by bindLuaScript. If binding returns null, no function is cached and
	/// every lifecycle hook does nothing.
	/// </summary>
	private LuaTable		luaObj;
	private LuaFunction		awake    = null;
	private LuaFunction		start    = null;
	private LuaFunction     update   = null;
	private LuaFunction		onEnable = null;
	private LuaFunction		onDisable= null;
	private LuaFunction		onDestroy= null;
	private string			strLuaFile = string.Empty;


	// 初始化推送状态
	public void init()
	{
	}

	public LuaTable getLuaObject()
	{
		return luaObj;
	}

	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		strLuaFile = "G_Push";
		
		if (!string.IsNullOrEmpty(strLuaFile)) 
		{
			luaObj 		= YZLuaManager.getInstance().bindLuaScript (strLuaFile, this, gameObject, transform);
			
			if (luaObj != null)
			{
				awake	= luaObj.GetLuaFunction("Awake");
				start	= luaObj.GetLuaFunction("Start");
				update	= luaObj.GetLuaFunction("Update");
				onEnable	= luaObj.GetLuaFunction("OnEnable");
				onDisable	= luaObj.GetLuaFunction("OnDisable");
				onDestroy	= luaObj.GetLuaFunction("OnDestroy");
			}
		}
		
		if (awake != null)
		{
			// Awake is the only callback that also passes the Transform, after the table.
			awake.Call<LuaTable, Transform>(luaObj, transform);
		}
	}
	
	private void Start () 
	{
		if (start != null)
		{
			start.Call<LuaTable>(luaObj);
		}
	}

	private void Update()
	{
		if (update != null)
		{
			update.Call<LuaTable>(luaObj);
		}
	}
	
	private void OnEnable()
	{
		if (onEnable != null)
		{
			onEnable.Call<LuaTable>(luaObj);
		}
	}
	
	private void OnDisable()
	{
		if (onDisable != null)
		{
			onDisable.Call<LuaTable>(luaObj);
		}
	}

	
	/// <summary>
	/// Gets the object table.
	/// </summary>
	/// <returns>The object table.</returns>
	public LuaTable getObjTable()
	{
		return luaObj;
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy()
	{
		if (onDestroy != null)
		{
			onDestroy.Call<LuaTable>(luaObj);
		}
		
		// 释放
		if (awake != null)
		{
			awake.Dispose ();
			awake = null;
		}
		
		if (start != null)
		{
			start.Dispose ();
			start = null;
		}

		if (update != null)
		{
			update.Dispose ();
			update = null;
		}
		
		if (onEnable != null)
		{
			onEnable.Dispose ();
			onEnable = null;
		}
		
		if (onDisable != null)
		{
			onDisable.Dispose ();
			onDisable = null;
		}

		if (onDestroy != null)
		{
			onDestroy.Dispose ();
			onDestroy = null;
		}
		
		if (luaObj != null)
		{
			luaObj.Dispose ();
			luaObj = null;
		}
	}
}
