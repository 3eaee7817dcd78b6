// Stands for ToLua's ToLua, TypeChecker, TypeTraits and StackTraits: reading, checking and pushing
// C# values on the call frame that L names (see LuaStack).
using System;
using System.Collections.Generic;
using MoonSharp.Interpreter;

namespace LuaInterface
{
	public static class ToLua
	{
		static LuaStack frame(IntPtr L)
		{
			return LuaStack.get(L);
		}

		#region push

		public static void Push(IntPtr L, object o)
		{
			LuaStack f = frame(L);
			f.push(LuaStack.toDyn(f.state, o));
		}

		public static void Push(IntPtr L, UnityEngine.Object o)
		{
			Push(L, (object)o);
		}

		public static void Push(IntPtr L, string strValue)
		{
			LuaDLL.lua_pushstring(L, strValue);
		}

		public static void Push(IntPtr L, double dValue)
		{
			LuaDLL.lua_pushnumber(L, dValue);
		}

		public static void Push(IntPtr L, bool bValue)
		{
			LuaDLL.lua_pushboolean(L, bValue);
		}

		public static void Push(IntPtr L, Enum e)
		{
			Push(L, (object)e);
		}

		public static void Push(IntPtr L, LuaBaseRef lbr)
		{
			frame(L).push(lbr == null ? DynValue.Nil : lbr.value);
		}

		/// <summary>
		/// Color and Vector3 go over as userdata objects here, while ToLua pushes both as Lua
		/// tables that carry its Lua-side Color and Vector3 metatables.
		/// </summary>
		public static void Push(IntPtr L, UnityEngine.Color c)
		{
			Push(L, (object)c);
		}

		public static void Push(IntPtr L, UnityEngine.Vector3 v)
		{
			Push(L, (object)v);
		}

		public static void PushObject(IntPtr L, object o)
		{
			Push(L, o);
		}

		public static void PushSealed<T>(IntPtr L, T o)
		{
			Push(L, (object)o);
		}

		#endregion

		#region read

		public static object ToObject(IntPtr L, int nPos)
		{
			LuaStack f = frame(L);
			return LuaStack.toObj(f.state, f.at(nPos));
		}

		public static object CheckObject(IntPtr L, int nPos, Type t)
		{
			LuaStack f = frame(L);
			DynValue v = f.at(nPos);
			if (v.IsNil()) {
				return null;
			}
			object o = LuaStack.toObj(f.state, v);
			if (t.IsInstanceOfType(o)) {
				return o;
			}
			if (t.IsEnum && v.Type == DataType.Number) {
				return Enum.ToObject(t, (long)v.Number);
			}
			throw LuaStack.argError(nPos, t.FullName, v);
		}

		public static T CheckObject<T>(IntPtr L, int nPos)
		{
			object o = CheckObject(L, nPos, typeof(T));
			return o == null ? default(T) : (T)o;
		}

		public static string CheckString(IntPtr L, int nPos)
		{
			DynValue v = frame(L).at(nPos);
			if (v.IsNil()) {
				return null;
			}
			if (v.Type == DataType.String) {
				return v.String;
			}
			if (v.Type == DataType.Number) {
				return v.CastToString();
			}
			throw LuaStack.argError(nPos, "string", v);
		}

		public static string ToString(IntPtr L, int nPos)
		{
			DynValue v = frame(L).at(nPos);
			if (v.Type == DataType.String || v.Type == DataType.Number) {
				return v.CastToString();
			}
			if (v.Type == DataType.UserData && v.UserData.Object != null) {
				return v.UserData.Object.ToString();
			}
			return null;
		}

		public static void CheckArgsCount(IntPtr L, int nCount)
		{
			int nTop = LuaDLL.lua_gettop(L);
			if (nTop != nCount) {
				throw new ScriptRuntimeException(string.Format("no overload for method takes '{0}' arguments", nTop));
			}
		}

		public static LuaTable CheckLuaTable(IntPtr L, int nPos)
		{
			LuaStack f = frame(L);
			DynValue v = f.at(nPos);
			if (v.IsNil()) {
				return null;
			}
			if (v.Type != DataType.Table) {
				throw LuaStack.argError(nPos, "table", v);
			}
			return new LuaTable(f.state, v);
		}

		// a Lua function made into a delegate of type t (DelegateFactory); nil gives null
		public static Delegate CheckDelegate(Type t, IntPtr L, int nPos)
		{
			LuaStack f = frame(L);
			DynValue v = f.at(nPos);
			if (v.IsNil()) {
				return null;
			}
			if (v.Type == DataType.Function || v.Type == DataType.ClrFunction) {
				return DelegateFactory.CreateDelegate(t, new LuaFunction(f.state, v));
			}
			if (v.Type == DataType.UserData && t.IsInstanceOfType(v.UserData.Object)) {
				return (Delegate)v.UserData.Object;
			}
			throw LuaStack.argError(nPos, t.FullName, v);
		}

		public static T CheckDelegate<T>(IntPtr L, int nPos) where T : class
		{
			return CheckDelegate(typeof(T), L, nPos) as T;
		}

		public static UnityEngine.Color ToColor(IntPtr L, int nPos)
		{
			object o = ToObject(L, nPos);
			if (o is UnityEngine.Color) {
				return (UnityEngine.Color)o;
			}
			return tableToColor(o as LuaTable);
		}

		public static UnityEngine.Vector3 ToVector3(IntPtr L, int nPos)
		{
			object o = ToObject(L, nPos);
			if (o is UnityEngine.Vector3) {
				return (UnityEngine.Vector3)o;
			}
			return tableToVector3(o as LuaTable);
		}

		internal static UnityEngine.Color tableToColor(LuaTable t)
		{
			if (t == null) {
				return new UnityEngine.Color(0, 0, 0, 0);
			}
			return new UnityEngine.Color(num(t, "r", 0), num(t, "g", 0), num(t, "b", 0), num(t, "a", 1));
		}

		internal static UnityEngine.Vector3 tableToVector3(LuaTable t)
		{
			if (t == null) {
				return new UnityEngine.Vector3(0, 0, 0);
			}
			return new UnityEngine.Vector3(num(t, "x", 0), num(t, "y", 0), num(t, "z", 0));
		}

		static float num(LuaTable t, string strKey, float fDefault)
		{
			double? d = t.table.Get(strKey).CastToNumber();
			return d.HasValue ? (float)d.Value : fDefault;
		}

		#endregion

		// releases the Lua side of the object at 1: nothing to do over MoonSharp
		public static void Destroy(IntPtr L)
		{
		}

		public static int op_ToString(IntPtr L)
		{
			object o = ToObject(L, 1);
			LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
			return 1;
		}
	}

	public static class TypeChecker
	{
		// can the value at nPos stand for a t
		public static bool CheckType(Type t, IntPtr L, int nPos)
		{
			DynValue v = LuaStack.get(L).at(nPos);
			switch (v.Type) {
				case DataType.Nil:
				case DataType.Void:
					return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
				case DataType.Boolean:
					return t == typeof(bool) || t == typeof(object);
				case DataType.Number:
					if (t == typeof(long) || t == typeof(int) || t == typeof(short) || t == typeof(sbyte)) {
						return Math.Floor(v.Number) == v.Number;
					}
					if (t == typeof(ulong) || t == typeof(uint) || t == typeof(ushort) || t == typeof(byte)) {
						return Math.Floor(v.Number) == v.Number && v.Number >= 0;
					}
					return t == typeof(double) || t == typeof(float) || t == typeof(decimal) || t == typeof(object);
				case DataType.String:
					return t == typeof(string) || t == typeof(object);
				case DataType.Function:
				case DataType.ClrFunction:
					return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t) || t == typeof(object);
				case DataType.Table:
					return t == typeof(LuaTable) || t == typeof(UnityEngine.Color) || t == typeof(UnityEngine.Vector3) || t == typeof(object);
				case DataType.UserData:
					return t.IsInstanceOfType(v.UserData.Object);
			}
			return false;
		}

		public static bool CheckType<T>(IntPtr L, int nPos)
		{
			if (TypeTraits<T>.Check != null) {
				return TypeTraits<T>.Check(L, nPos);
			}
			return CheckType(typeof(T), L, nPos);
		}

		public static bool CheckTypes<T1>(IntPtr L, int nPos)
		{
			return CheckType<T1>(L, nPos);
		}

		public static bool CheckTypes<T1, T2>(IntPtr L, int nPos)
		{
			return CheckType<T1>(L, nPos) && CheckType<T2>(L, nPos + 1);
		}

		public static bool CheckTypes<T1, T2, T3>(IntPtr L, int nPos)
		{
			return CheckTypes<T1, T2>(L, nPos) && CheckType<T3>(L, nPos + 2);
		}

		// an enum value object of exactly that enum type
		public static bool CheckEnumType(Type t, IntPtr L, int nPos)
		{
			DynValue v = LuaStack.get(L).at(nPos);
			return v.Type == DataType.UserData && v.UserData.Object != null && v.UserData.Object.GetType() == t;
		}
	}

	// per type check hook the wraps set; null means the generic check
	public static class TypeTraits<T>
	{
		public static Func<IntPtr, int, bool> Check;
	}

	// per type push / read hooks; defaults go through ToLua
	public static class StackTraits<T>
	{
		public static Action<IntPtr, T> Push = (L, o) => ToLua.Push(L, (object)o);
		public static Func<IntPtr, int, T> To = (L, nPos) => (T)LuaStack.changeType(ToLua.ToObject(L, nPos), typeof(T));
	}
}
