// Stands for the native Lua stack that ToLua's IntPtr L points at: L is a handle into a table of
// call frames, one per C# function call under way, each holding its arguments and pushed results.
using System;
using System.Collections.Generic;
using MoonSharp.Interpreter;

namespace LuaInterface
{
	public class LuaStack
	{
		static List<LuaStack> frames = new List<LuaStack>();

		public LuaState state;
		public IntPtr ptr;
		List<DynValue> values = new List<DynValue>();

		public int nTop { get { return values.Count; } }

		// the frame L names; a stale handle is an error
		public static LuaStack get(IntPtr L)
		{
			int nIndex = (int)L - 1;
			if (nIndex < 0 || nIndex >= frames.Count) {
				throw new LuaException("no Lua call under way for this handle");
			}
			return frames[nIndex];
		}

		// true while a C# function called from Lua runs: Lua errors then pass on as they are
		public static bool inCall
		{
			get { return frames.Count > 0; }
		}

		// runs a C# function as Lua calls it: args in, results out
		public static DynValue call(LuaState state, LuaCSFunction fn, DynValue[] args)
		{
			LuaStack frame = new LuaStack();
			frame.state = state;
			frame.values.AddRange(args);
			frames.Add(frame);
			frame.ptr = (IntPtr)frames.Count;
			try {
				int nCount = fn(frame.ptr);
				return frame.results(nCount);
			} catch (InterpreterException) {
				throw;
			} catch (Exception e) {
				throw new ScriptRuntimeException(e.Message);
			} finally {
				frames.RemoveAt(frames.Count - 1);
			}
		}

		DynValue results(int nCount)
		{
			if (nCount <= 0) {
				return DynValue.Void;
			}
			int nStart = values.Count - nCount;
			if (nStart < 0) {
				nStart = 0;
			}
			if (values.Count - nStart == 1) {
				return values[nStart];
			}
			DynValue[] ret = new DynValue[values.Count - nStart];
			for (int i = 0; i < ret.Length; i++) {
				ret[i] = values[nStart + i];
			}
			return DynValue.NewTuple(ret);
		}

		public void push(DynValue v)
		{
			values.Add(v ?? DynValue.Nil);
		}

		// 1-based like Lua; negative counts from the top; past the top is nil
		public DynValue at(int nPos)
		{
			int nIndex = nPos > 0 ? nPos - 1 : values.Count + nPos;
			if (nIndex < 0 || nIndex >= values.Count) {
				return DynValue.Nil;
			}
			DynValue v = values[nIndex];
			if (v == null || v.Type == DataType.Void) {
				return DynValue.Nil;
			}
			return v;
		}

		public static ScriptRuntimeException argError(int nPos, string strExpected, DynValue v)
		{
			return new ScriptRuntimeException(string.Format("bad argument #{0} ({1} expected, got {2})", nPos, strExpected, typeName(v)));
		}

		public static string typeName(DynValue v)
		{
			if (v == null || v.IsNil()) {
				return "nil";
			}
			if (v.Type == DataType.UserData) {
				return v.UserData.Object == null ? "userdata" : v.UserData.Object.GetType().FullName;
			}
			return v.Type.ToLuaTypeString();
		}

		#region conversions

		// a C# value as Lua sees it
		public static DynValue toDyn(LuaState state, object o)
		{
			if (o == null) {
				return DynValue.Nil;
			}
			if (o is DynValue) {
				return (DynValue)o;
			}
			if (o is UnityEngine.Object && (UnityEngine.Object)o == null) {
				return DynValue.Nil;
			}
			if (o is string) {
				return DynValue.NewString((string)o);
			}
			if (o is bool) {
				return DynValue.NewBoolean((bool)o);
			}
			if (o is Enum) {
				return state.newUserData(o);
			}
			if (o is double || o is float || o is int || o is long || o is short || o is byte
				|| o is sbyte || o is ushort || o is uint || o is ulong || o is decimal) {
				return DynValue.NewNumber(Convert.ToDouble(o));
			}
			if (o is char) {
				return DynValue.NewString(o.ToString());
			}
			if (o is LuaBaseRef) {
				return ((LuaBaseRef)o).value;
			}
			if (o is Table) {
				return DynValue.NewTable((Table)o);
			}
			if (o is Closure) {
				return DynValue.NewClosure((Closure)o);
			}
			return state.newUserData(o);
		}

		// a Lua value as C# sees it: numbers are doubles, tables LuaTable, functions LuaFunction
		public static object toObj(LuaState state, DynValue v)
		{
			if (v == null) {
				return null;
			}
			switch (v.Type) {
				case DataType.Nil:
				case DataType.Void:
					return null;
				case DataType.Boolean:
					return v.Boolean;
				case DataType.Number:
					return v.Number;
				case DataType.String:
					return v.String;
				case DataType.Table:
					return new LuaTable(state, v);
				case DataType.Function:
				case DataType.ClrFunction:
					return new LuaFunction(state, v);
				case DataType.UserData:
					return v.UserData.Object;
				case DataType.Tuple:
					return v.Tuple.Length > 0 ? toObj(state, v.Tuple[0]) : null;
			}
			return v.ToObject();
		}

		// a C# value made into type t, as far as it goes
		public static object changeType(object o, Type t)
		{
			if (t == null || t == typeof(object)) {
				return o;
			}
			if (o == null) {
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			}
			if (t.IsInstanceOfType(o)) {
				return o;
			}
			if (t.IsEnum) {
				return Enum.ToObject(t, Convert.ToInt64(o));
			}
			if (o is LuaTable) {
				LuaTable tb = (LuaTable)o;
				if (t == typeof(UnityEngine.Color)) {
					return ToLua.tableToColor(tb);
				}
				if (t == typeof(UnityEngine.Vector3)) {
					return ToLua.tableToVector3(tb);
				}
			}
			if (o is LuaFunction && typeof(Delegate).IsAssignableFrom(t)) {
				return DelegateFactory.CreateDelegate(t, (LuaFunction)o);
			}
			if (t == typeof(string)) {
				return o.ToString();
			}
			return Convert.ChangeType(o, t);
		}

		#endregion
	}

	// a Lua error seen from C#
	public class LuaException : Exception
	{
		public LuaException(string strMsg) : base(strMsg) { }
		public LuaException(string strMsg, Exception inner) : base(strMsg, inner) { }
	}
}
