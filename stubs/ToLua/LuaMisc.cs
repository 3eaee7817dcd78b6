// Stands for ToLua's LuaConst, LuaResLoader, LuaLooper and LuaCoroutine: where the Lua files are,
// the loader and looper objects the game keeps, and Lua coroutines run on a MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using MoonSharp.Interpreter;
using LuaInterface;

public static class LuaConst
{
	// the run folder's Lua/, filled by the package extraction; read at use
	public static string luaDir
	{
		get { return UnityEngine.Application.persistentDataPath + "/assets/Lua"; }
	}
}

// loads Lua files for the state; the state finds them itself here
public class LuaResLoader : IDisposable
{
	public void Dispose()
	{
	}
}

// drives the state each frame; nothing to drive over MoonSharp
public class LuaLooper : UnityEngine.MonoBehaviour
{
	public LuaState luaState = null;

	public void Destroy()
	{
		luaState = null;
	}
}

// coroutine.start(func, ...) and coroutine.wait(seconds)
public static class LuaCoroutine
{
	public static void Register(LuaState state, UnityEngine.MonoBehaviour mb)
	{
		Script script = state.script;
		Table co = script.Globals.Get("coroutine").Table;
		co["start"] = DynValue.NewCallback((ctx, args) => {
			DynValue coValue = script.CreateCoroutine(args[0]);
			mb.StartCoroutine(run(coValue.Coroutine, args.GetArray(1)));
			return coValue;
		}, "start");
		// waiting yields a number (seconds) to run(); a plain yield waits one frame
		script.DoString("function coroutine.wait(t) coroutine.yield(t or 0) end", null, "LuaCoroutine");
	}

	static IEnumerator run(Coroutine co, DynValue[] args)
	{
		DynValue ret = resume(co, args);
		while (ret != null && co.State == CoroutineState.Suspended) {
			if (ret.Type == DataType.Number) {
				yield return new UnityEngine.WaitForSeconds((float)ret.Number);
			} else {
				yield return null;
			}
			ret = resume(co, new DynValue[0]);
		}
	}

	static DynValue resume(Coroutine co, DynValue[] args)
	{
		try {
			return co.Resume(args);
		} catch (InterpreterException e) {
			UnityEngine.Debug.LogError("coroutine error: " + (e.DecoratedMessage ?? e.Message));
			return null;
		}
	}
}
