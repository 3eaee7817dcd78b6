// Stands for ToLua's class metatables: a registered class (or static lib, or enum) with its
// functions, vars and constants, its Lua table, and the userdata descriptor that lets C# objects
// find them through their class chain.
using System;
using System.Collections.Generic;
using MoonSharp.Interpreter;
using System.Reflection;
using MoonSharp.Interpreter.Interop;

namespace LuaInterface
{
	public class LuaVar
	{
		public LuaCSFunction getter;
		public LuaCSFunction setter;
	}

	public class LuaClass
	{
		public LuaState state;
		public Type type;
		public Type baseType;
		public string strName;
		public Table table;
		public Dictionary<string, DynValue> funcs = new Dictionary<string, DynValue>();
		public Dictionary<string, LuaCSFunction> csFuncs = new Dictionary<string, LuaCSFunction>();
		public Dictionary<string, LuaVar> vars = new Dictionary<string, LuaVar>();
		public Dictionary<string, DynValue> consts = new Dictionary<string, DynValue>();

		public LuaClass(LuaState state, Type type, Type baseType, string strName)
		{
			this.state = state;
			this.type = type;
			this.baseType = baseType;
			this.strName = strName;
			table = new Table(state.script);
			Table meta = new Table(state.script);
			meta["__index"] = DynValue.NewCallback((ctx, args) => {
				DynValue ret = get(args[0], args[1].CastToString());
				return ret ?? DynValue.Nil;
			});
			meta["__newindex"] = DynValue.NewCallback((ctx, args) => {
				string strKey = args[1].CastToString();
				if (!set(args[0], strKey, args[2])) {
					args[0].Table.Set(args[1], args[2]);
				}
				return DynValue.Void;
			});
			meta["__tostring"] = DynValue.NewCallback((ctx, args) => DynValue.NewString(strName));
			table.MetaTable = meta;
		}

		// the registered base class (null at the top of the chain)
		public LuaClass baseClass
		{
			get { return baseType == null ? null : state.classOf(baseType); }
		}

		// a member by name, searched up the chain; self goes to getters at index 1
		public DynValue get(DynValue self, string strKey)
		{
			if (strKey == null) {
				return null;
			}
			for (LuaClass cls = this; cls != null; cls = cls.baseClass) {
				DynValue v;
				if (cls.funcs.TryGetValue(strKey, out v)) {
					return v;
				}
				if (cls.consts.TryGetValue(strKey, out v)) {
					return v;
				}
				LuaVar var;
				if (cls.vars.TryGetValue(strKey, out var) && var.getter != null) {
					DynValue ret = LuaStack.call(state, var.getter, new DynValue[] { self });
					if (ret.Type == DataType.Tuple) {
						ret = ret.Tuple.Length > 0 ? ret.Tuple[0] : DynValue.Nil;
					}
					return ret.Type == DataType.Void ? DynValue.Nil : ret;
				}
				if (cls.baseClass == cls) {
					break;
				}
			}
			return null;
		}

		// false when no var of that name is registered; a var without setter is read-only
		public bool set(DynValue self, string strKey, DynValue value)
		{
			if (strKey == null) {
				return false;
			}
			for (LuaClass cls = this; cls != null; cls = cls.baseClass) {
				LuaVar var;
				if (cls.vars.TryGetValue(strKey, out var)) {
					if (var.setter == null) {
						throw new ScriptRuntimeException(string.Format("field or property {0} is read-only", strKey));
					}
					LuaStack.call(state, var.setter, new DynValue[] { self, value });
					return true;
				}
				if (cls.baseClass == cls) {
					break;
				}
			}
			return false;
		}
	}

	// how MoonSharp reaches a C# object: by its runtime type's registered class chain
	public class LuaObjDescriptor : IUserDataDescriptor
	{
		LuaState state;

		public LuaObjDescriptor(LuaState state)
		{
			this.state = state;
		}

		public string Name { get { return "LuaInterface.object"; } }

		public Type Type { get { return typeof(object); } }

		public DynValue Index(Script script, object obj, DynValue index, bool isDirectIndexing)
		{
			if (obj == null) {
				return DynValue.Nil;
			}
			LuaClass cls = index.Type == DataType.String ? state.classOf(obj.GetType()) : null;
			DynValue ret = cls == null ? null : cls.get(state.newUserData(obj), index.String);
			// An unknown member gives nil here. ToLua raises a "field or property does not exist"
			// error instead.
			return ret ?? DynValue.Nil;
		}

		public bool SetIndex(Script script, object obj, DynValue index, DynValue value, bool isDirectIndexing)
		{
			if (obj == null || index.Type != DataType.String) {
				return false;
			}
			LuaClass cls = state.classOf(obj.GetType());
			return cls != null && cls.set(state.newUserData(obj), index.String, value);
		}

		public string AsString(object obj)
		{
			LuaClass cls = obj == null ? null : state.classOf(obj.GetType());
			for (; cls != null; cls = cls.baseClass) {
				LuaCSFunction fn;
				if (cls.csFuncs.TryGetValue("__tostring", out fn)) {
					DynValue ret = LuaStack.call(state, fn, new DynValue[] { state.newUserData(obj) });
					return ret.CastToString();
				}
				if (cls.baseClass == cls) {
					break;
				}
			}
			return obj == null ? "nil" : obj.ToString();
		}

		public DynValue MetaIndex(Script script, object obj, string strMetaName)
		{
			if (obj == null) {
				return null;
			}
			LuaClass cls = state.classOf(obj.GetType());
			DynValue fn = cls == null ? null : cls.get(DynValue.Nil, strMetaName);
			if (fn != null) {
				return fn;
			}
			// enum values compare by value
			if (obj is Enum && strMetaName == "__eq") {
				return DynValue.NewCallback((ctx, args) => DynValue.NewBoolean(object.Equals(
					args[0].Type == DataType.UserData ? args[0].UserData.Object : null,
					args[1].Type == DataType.UserData ? args[1].UserData.Object : null)));
			}
			return null;
		}

		public bool IsTypeCompatible(Type type, object obj)
		{
			return type.IsInstanceOfType(obj);
		}
	}
}
