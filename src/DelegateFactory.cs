using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using LitJson;

/// <summary>
/// Makes the C# delegates that the wraps take from Lua functions (ToLua.CheckDelegate): one entry
/// per delegate type. The same Lua function gives the same delegate, so -= and unreg find it.
/// </summary>
public static class DelegateFactory
{
	static Dictionary<Type, Func<LuaFunction, Delegate>> dict = new Dictionary<Type, Func<LuaFunction, Delegate>>();
	static Dictionary<LuaFunction, Dictionary<Type, Delegate>> made = new Dictionary<LuaFunction, Dictionary<Type, Delegate>>();

	static DelegateFactory()
	{
		Init();
	}

	public static void Init()
	{
		Register();
	}

	public static void Register()
	{
		dict.Clear();
		dict[typeof(Action)] = f => new Action(() => f.Call());
		dict[typeof(Action<bool>)] = f => new Action<bool>(b => f.Call(b));
		dict[typeof(Action<float>)] = f => new Action<float>(v => f.Call(v));
		dict[typeof(Action<string>)] = f => new Action<string>(s => f.Call(s));
		dict[typeof(Action<GameObject>)] = f => new Action<GameObject>(go => f.Call(go));
		dict[typeof(Action<GameObject, LuaTable>)] = f => new Action<GameObject, LuaTable>((go, t) => f.Call(go, t));
		dict[typeof(Action<JsonData>)] = f => new Action<JsonData>(data => f.Call(data));
		dict[typeof(CheckFun)] = f => new CheckFun(() => f.Invoke<long>());
		dict[typeof(NETWORK_DATA_DELEGATE)] = f => new NETWORK_DATA_DELEGATE(msg => f.Call(msg));
	}

	// null for a nil function; an error for a delegate type with no entry
	public static Delegate CreateDelegate(Type t, LuaFunction func)
	{
		if (func == null) {
			return null;
		}
		Dictionary<Type, Delegate> byType;
		if (!made.TryGetValue(func, out byType)) {
			byType = new Dictionary<Type, Delegate>();
			made[func] = byType;
		}
		Delegate d;
		if (byType.TryGetValue(t, out d)) {
			return d;
		}
		Func<LuaFunction, Delegate> create;
		if (!dict.TryGetValue(t, out create)) {
			throw new LuaException(string.Format("Delegate {0} not register", t.FullName));
		}
		d = create(func);
		byType[t] = d;
		return d;
	}

	public static void Clear()
	{
		made.Clear();
	}
}
