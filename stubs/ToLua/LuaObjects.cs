// Stands for ToLua's LuaBaseRef, LuaTable, LuaFunction, LuaDictTable and EventObject: C# handles
// on Lua values, here holding MoonSharp values.
using System;
using System.Collections;
using System.Collections.Generic;
using MoonSharp.Interpreter;

namespace LuaInterface
{
	public class LuaBaseRef : IDisposable
	{
		public LuaState state;
		public DynValue value;
		public string name;

		public LuaBaseRef(LuaState state, DynValue value)
		{
			this.state = state;
			this.value = value;
		}

		/// <summary>
		/// Empty in this stub. ToLua's Dispose releases the registry reference that keeps the Lua
		/// value alive.
		/// </summary>
		public virtual void Dispose()
		{
		}

		// two handles on the same Lua value are equal
		public override bool Equals(object o)
		{
			LuaBaseRef other = o as LuaBaseRef;
			return other != null && other.value.Equals(value);
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}
	}

	public class LuaTable : LuaBaseRef
	{
		public LuaTable(LuaState state, DynValue value) : base(state, value)
		{
		}

		public Table table { get { return value.Table; } }

		public object this[string strKey]
		{
			get { return LuaStack.toObj(state, state.index(value, strKey)); }
			set { table.Set(strKey, LuaStack.toDyn(state, value)); }
		}

		public LuaFunction GetLuaFunction(string strName)
		{
			return LuaStack.toObj(state, state.index(value, strName)) as LuaFunction;
		}

		public LuaDictTable ToDictTable()
		{
			return new LuaDictTable(this);
		}

		public override string ToString()
		{
			return "table";
		}
	}

	// a table seen as key/value pairs
	public class LuaDictTable : IDisposable
	{
		LuaTable luaTable;

		public LuaDictTable(LuaTable luaTable)
		{
			this.luaTable = luaTable;
		}

		// string keys and plain values (numbers are doubles; tables and functions are left out)
		public Hashtable ToHashtable()
		{
			Hashtable ht = new Hashtable();
			foreach (TablePair pair in luaTable.table.Pairs) {
				if (pair.Key.Type != DataType.String && pair.Key.Type != DataType.Number) {
					continue;
				}
				object o = LuaStack.toObj(luaTable.state, pair.Value);
				if (o is LuaBaseRef) {
					continue;
				}
				ht[pair.Key.CastToString()] = o;
			}
			return ht;
		}

		public void Dispose()
		{
		}
	}

	public class LuaFunction : LuaBaseRef
	{
		public LuaFunction(LuaState state, DynValue value) : base(state, value)
		{
		}

		// calls with C# values; gives the results as C# values
		public object[] Call(params object[] args)
		{
			if (args == null) {
				args = new object[] { null };
			}
			DynValue[] dynArgs = new DynValue[args.Length];
			for (int i = 0; i < args.Length; i++) {
				dynArgs[i] = LuaStack.toDyn(state, args[i]);
			}
			return state.toObjects(callDyn(dynArgs));
		}

		public DynValue callDyn(DynValue[] args)
		{
			try {
				return state.script.Call(value, args);
			} catch (InterpreterException e) {
				if (LuaStack.inCall) {
					throw;
				}
				throw new LuaException(e.DecoratedMessage ?? e.Message, e);
			}
		}

		public void Call<T1>(T1 arg1)
		{
			Call(new object[] { arg1 });
		}

		public void Call<T1, T2>(T1 arg1, T2 arg2)
		{
			Call(new object[] { arg1, arg2 });
		}

		public void Call<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3)
		{
			Call(new object[] { arg1, arg2, arg3 });
		}

		public void Call<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4)
		{
			Call(new object[] { arg1, arg2, arg3, arg4 });
		}

		R invoke<R>(object[] args)
		{
			object[] rets = Call(args);
			object o = rets.Length > 0 ? rets[0] : null;
			return (R)LuaStack.changeType(o, typeof(R));
		}

		public R Invoke<R>()
		{
			return invoke<R>(new object[0]);
		}

		public R Invoke<T1, T2, T3, T4, R>(T1 arg1, T2 arg2, T3 arg3, T4 arg4)
		{
			return invoke<R>(new object[] { arg1, arg2, arg3, arg4 });
		}

		public override string ToString()
		{
			return "function";
		}
	}

	public enum EventOp
	{
		None = 0,
		Add = 1,
		Sub = 2,
	}

	// the value of `event + func` / `event - func` in Lua: which delegate, added or removed
	public class EventObject
	{
		public EventOp op = EventOp.None;
		public Delegate func = null;
		public Type type;

		public EventObject(Type t)
		{
			type = t;
		}

		public override string ToString()
		{
			return "event " + type.Name;
		}
	}
}
