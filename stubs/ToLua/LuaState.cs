// Stands for ToLua's LuaState: one Lua interpreter (a MoonSharp Script), module loading from the
// search paths, global access, and the registration calls of LuaBinder and the *Wrap classes.
using System;
using System.Collections.Generic;
using System.IO;
using MoonSharp.Interpreter;

namespace LuaInterface
{
	public class LuaState : IDisposable
	{
		// the last state made; the host and tests reach Lua through it
		public static LuaState mainState;

		public Script script;
		List<string> searchPaths = new List<string>();
		Dictionary<string, DynValue> loaded = new Dictionary<string, DynValue>();

		// registration
		Dictionary<Type, LuaClass> classByType = new Dictionary<Type, LuaClass>();
		Dictionary<Type, LuaClass> classCache = new Dictionary<Type, LuaClass>();
		Stack<Table> modules = new Stack<Table>();
		LuaClass curClass;
		LuaObjDescriptor descriptor;

		static LuaState()
		{
			// MoonSharp takes the engine stand-in's UnityEngine types for Unity and tries Unity's
			// script loader on first use, printing an error: keep that quiet, use the plain platform
			System.IO.TextWriter outSaved = Console.Out;
			System.IO.TextWriter errSaved = Console.Error;
			try {
				Console.SetOut(System.IO.TextWriter.Null);
				Console.SetError(System.IO.TextWriter.Null);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Script).TypeHandle);
			} finally {
				Console.SetOut(outSaved);
				Console.SetError(errSaved);
			}
			Script.GlobalOptions.Platform = new MoonSharp.Interpreter.Platforms.StandardPlatformAccessor();
		}

		public LuaState()
		{
			script = new Script(CoreModules.Preset_Complete);
			script.Options.ColonOperatorClrCallbackBehaviour = ColonOperatorBehaviour.TreatAsColon;
			script.Options.DebugPrint = s => UnityEngine.Debug.Log(s);
			script.Options.CheckThreadAccess = false;
			descriptor = new LuaObjDescriptor(this);
			mainState = this;
		}

		/// <summary>
		/// This stub only installs require and the tolua reflection table. ToLua's Start also opens
		/// its base Lua libraries and runs its tolua.lua scripts.
		/// </summary>
		public void Start()
		{
			Table g = script.Globals;
			g["require"] = DynValue.NewCallback((ctx, args) => require(args[0].CastToString()), "require");
			LuaReflection.register(this);
		}

		public void AddSearchPath(string strPath)
		{
			if (string.IsNullOrEmpty(strPath)) {
				return;
			}
			strPath = strPath.Replace('\\', '/').TrimEnd('/');
			if (!searchPaths.Contains(strPath)) {
				searchPaths.Add(strPath);
			}
		}

		// <dir>/<name>.lua with dots as folders; luaDir first, then the added paths
		public string findFile(string strName)
		{
			string strRel = strName;
			if (strRel.EndsWith(".lua")) {
				strRel = strRel.Substring(0, strRel.Length - 4);
			}
			strRel = strRel.Replace('.', '/') + ".lua";
			List<string> dirs = new List<string>();
			dirs.Add(LuaConst.luaDir);
			dirs.AddRange(searchPaths);
			for (int i = 0; i < dirs.Count; i++) {
				string strFile = dirs[i] + "/" + strRel;
				if (File.Exists(strFile)) {
					return strFile;
				}
			}
			return null;
		}

		DynValue require(string strName)
		{
			DynValue ret;
			// Modules are cached in this class's own dictionary, not in Lua's package.loaded. So,
			// unlike Lua's standard require, Lua code that clears package.loaded[name] does not
			// force a reload here.
			if (loaded.TryGetValue(strName, out ret)) {
				return ret;
			}
			string strFile = findFile(strName);
			if (strFile == null) {
				throw new ScriptRuntimeException(string.Format("module '{0}' not found", strName));
			}
			DynValue func = script.LoadString(File.ReadAllText(strFile), null, strName + ".lua");
			ret = script.Call(func, DynValue.NewString(strName));
			if (ret.Type == DataType.Tuple) {
				ret = ret.Tuple.Length > 0 ? ret.Tuple[0] : DynValue.Nil;
			}
			if (ret.IsNil() || ret.Type == DataType.Void) {
				ret = loaded.ContainsKey(strName) ? loaded[strName] : DynValue.True;
			}
			loaded[strName] = ret;
			return ret;
		}

		// runs a module once and gives what it returned
		public object Require(string strName)
		{
			try {
				return LuaStack.toObj(this, require(strName));
			} catch (InterpreterException e) {
				throw new LuaException(e.DecoratedMessage ?? e.Message, e);
			}
		}

		public T Require<T>(string strName)
		{
			object o = Require(strName);
			return o is T ? (T)o : default(T);
		}

		// runs a chunk of Lua; gives its results as C# values
		public object[] DoString(string strChunk, string strChunkName = "LuaState.DoString")
		{
			DynValue ret;
			try {
				ret = script.DoString(strChunk, null, strChunkName);
			} catch (InterpreterException e) {
				throw new LuaException(e.DecoratedMessage ?? e.Message, e);
			}
			return toObjects(ret);
		}

		internal object[] toObjects(DynValue ret)
		{
			if (ret == null || ret.Type == DataType.Void) {
				return new object[0];
			}
			if (ret.Type == DataType.Tuple) {
				object[] objs = new object[ret.Tuple.Length];
				for (int i = 0; i < objs.Length; i++) {
					objs[i] = LuaStack.toObj(this, ret.Tuple[i]);
				}
				return objs;
			}
			return new object[] { LuaStack.toObj(this, ret) };
		}

		// global by name, dotted names walk tables ("Mod.func")
		public object this[string strName]
		{
			get { return LuaStack.toObj(this, getDyn(strName)); }
			set { setDyn(strName, LuaStack.toDyn(this, value)); }
		}

		public DynValue getDyn(string strName)
		{
			string[] parts = strName.Split('.');
			DynValue v = script.Globals.Get(parts[0]);
			for (int i = 1; i < parts.Length && !v.IsNil(); i++) {
				if (v.Type != DataType.Table) {
					return DynValue.Nil;
				}
				v = index(v, parts[i]);
			}
			return v;
		}

		// t[key] with __index followed (class tables answer through it)
		public DynValue index(DynValue t, string strKey)
		{
			DynValue v = t.Table.RawGet(strKey);
			if (v != null && !v.IsNil()) {
				return v;
			}
			Table meta = t.Table.MetaTable;
			DynValue idx = meta == null ? null : meta.RawGet("__index");
			if (idx == null || idx.IsNil()) {
				return DynValue.Nil;
			}
			if (idx.Type == DataType.Table) {
				return index(idx, strKey);
			}
			DynValue ret = script.Call(idx, t, DynValue.NewString(strKey));
			if (ret.Type == DataType.Tuple) {
				ret = ret.Tuple.Length > 0 ? ret.Tuple[0] : DynValue.Nil;
			}
			return ret.Type == DataType.Void ? DynValue.Nil : ret;
		}

		void setDyn(string strName, DynValue value)
		{
			int nDot = strName.LastIndexOf('.');
			if (nDot < 0) {
				script.Globals.Set(strName, value);
				return;
			}
			DynValue t = getDyn(strName.Substring(0, nDot));
			if (t.Type == DataType.Table) {
				t.Table.Set(strName.Substring(nDot + 1), value);
			}
		}

		public LuaTable GetTable(string strName)
		{
			return LuaStack.toObj(this, getDyn(strName)) as LuaTable;
		}

		/// <summary>
		/// A missing name gives null silently in this stub. ToLua's GetFunction logs an error for
		/// it by default.
		/// </summary>
		public LuaFunction GetFunction(string strName)
		{
			return LuaStack.toObj(this, getDyn(strName)) as LuaFunction;
		}

		/// <summary>
		/// Empty in this stub. ToLua's CheckTop checks that the Lua stack was left balanced and
		/// reports it when it was not.
		/// </summary>
		public void CheckTop()
		{
		}

		/// <summary>
		/// This stub only forgets the loaded modules and clears mainState. ToLua's Dispose also
		/// closes the native Lua state.
		/// </summary>
		public void Dispose()
		{
			loaded.Clear();
			if (mainState == this) {
				mainState = null;
			}
		}

		#region registration

		Table curModule
		{
			get { return modules.Count > 0 ? modules.Peek() : script.Globals; }
		}

		public void BeginModule(string strName)
		{
			if (strName == null) {
				modules.Push(curModule);
				return;
			}
			DynValue t = curModule.RawGet(strName);
			if (t == null || t.Type != DataType.Table) {
				t = DynValue.NewTable(script);
				curModule.Set(strName, t);
			}
			modules.Push(t.Table);
		}

		public void EndModule()
		{
			if (modules.Count > 0) {
				modules.Pop();
			}
		}

		LuaClass beginClass(Type t, Type baseType, string strName)
		{
			LuaClass cls = null;
			if (t != null) {
				classByType.TryGetValue(t, out cls);
			}
			if (cls == null) {
				cls = new LuaClass(this, t, baseType, strName);
				if (t != null) {
					classByType[t] = cls;
					classCache.Clear();
				}
			}
			if (curModule.RawGet(strName) == null) {
				curModule.Set(strName, DynValue.NewTable(cls.table));
			}
			curClass = cls;
			return cls;
		}

		public void BeginClass(Type t, Type baseType, string strName = null)
		{
			beginClass(t, baseType, strName ?? t.Name);
		}

		public void EndClass()
		{
			curClass = null;
		}

		public void BeginEnum(Type t)
		{
			beginClass(t, null, t.Name);
		}

		public void EndEnum()
		{
			curClass = null;
		}

		public void BeginStaticLibs(string strName)
		{
			beginClass(null, null, strName);
		}

		public void EndStaticLibs()
		{
			curClass = null;
		}

		public void RegFunction(string strName, LuaCSFunction fn)
		{
			if (curClass != null) {
				curClass.funcs[strName] = newCallback(fn, strName);
				curClass.csFuncs[strName] = fn;
			} else {
				curModule.Set(strName, newCallback(fn, strName));
			}
		}

		public void RegVar(string strName, LuaCSFunction getter, LuaCSFunction setter)
		{
			if (curClass != null) {
				curClass.vars[strName] = new LuaVar { getter = getter, setter = setter };
			}
		}

		public void RegConstant(string strName, double dValue)
		{
			if (curClass != null) {
				curClass.consts[strName] = DynValue.NewNumber(dValue);
			} else {
				curModule.Set(strName, DynValue.NewNumber(dValue));
			}
		}

		public DynValue newCallback(LuaCSFunction fn, string strName)
		{
			return DynValue.NewCallback((ctx, args) => LuaStack.call(this, fn, args.GetArray()), strName);
		}

		// the registered class for a runtime type, walking up its .NET base types
		internal LuaClass classOf(Type t)
		{
			LuaClass cls;
			if (classCache.TryGetValue(t, out cls)) {
				return cls;
			}
			for (Type tt = t; tt != null && cls == null; tt = tt.BaseType) {
				classByType.TryGetValue(tt, out cls);
			}
			classCache[t] = cls;
			return cls;
		}

		internal DynValue newUserData(object o)
		{
			return UserData.Create(o, descriptor);
		}

		#endregion
	}
}
