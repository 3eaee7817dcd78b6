// Stands for ToLua's LuaMethod, LuaField and LuaConstructor (reflection handed to Lua) and the
// global functions tolua.getmethod / tolua.getfield / tolua.getconstructor.
using System;
using System.Reflection;
using MoonSharp.Interpreter;

namespace LuaInterface
{
	public class LuaMethod
	{
		MethodInfo method;

		public LuaMethod(MethodInfo method)
		{
			this.method = method;
		}

		// 1 is this LuaMethod, then the target (instance methods), then the arguments
		public int Call(IntPtr L)
		{
			int nPos = 2;
			object target = null;
			if (!method.IsStatic) {
				target = ToLua.CheckObject(L, nPos++, method.DeclaringType);
			}
			object[] args = LuaReflection.readArgs(L, nPos, method.GetParameters());
			object ret = method.Invoke(target, args);
			if (method.ReturnType == typeof(void)) {
				return 0;
			}
			ToLua.Push(L, ret);
			return 1;
		}

		public void Destroy()
		{
			method = null;
		}

		public override string ToString()
		{
			return method == null ? "LuaMethod" : method.ToString();
		}
	}

	public class LuaField
	{
		FieldInfo fieldInfo;
		PropertyInfo propInfo;

		public LuaField(FieldInfo fieldInfo)
		{
			this.fieldInfo = fieldInfo;
		}

		public LuaField(PropertyInfo propInfo)
		{
			this.propInfo = propInfo;
		}

		bool bStatic
		{
			get {
				if (fieldInfo != null) {
					return fieldInfo.IsStatic;
				}
				MethodInfo getter = propInfo.GetGetMethod(true);
				return getter != null && getter.IsStatic;
			}
		}

		Type declaringType
		{
			get { return fieldInfo != null ? fieldInfo.DeclaringType : propInfo.DeclaringType; }
		}

		// 1 is this LuaField, 2 the target for instance fields
		public int Get(IntPtr L)
		{
			object target = bStatic ? null : ToLua.CheckObject(L, 2, declaringType);
			object ret = fieldInfo != null ? fieldInfo.GetValue(target) : propInfo.GetValue(target, null);
			ToLua.Push(L, ret);
			return 1;
		}

		// 1 is this LuaField, then the target for instance fields, then the value
		public int Set(IntPtr L)
		{
			int nPos = 2;
			object target = bStatic ? null : ToLua.CheckObject(L, nPos++, declaringType);
			Type t = fieldInfo != null ? fieldInfo.FieldType : propInfo.PropertyType;
			object o = LuaStack.changeType(ToLua.ToObject(L, nPos), t);
			if (fieldInfo != null) {
				fieldInfo.SetValue(target, o);
			} else {
				propInfo.SetValue(target, o, null);
			}
			return 0;
		}

		public override string ToString()
		{
			return fieldInfo != null ? fieldInfo.ToString() : propInfo.ToString();
		}
	}

	public class LuaConstructor
	{
		ConstructorInfo ctor;

		public LuaConstructor(ConstructorInfo ctor)
		{
			this.ctor = ctor;
		}

		// 1 is this LuaConstructor, then the arguments
		public int Call(IntPtr L)
		{
			object[] args = LuaReflection.readArgs(L, 2, ctor.GetParameters());
			ToLua.Push(L, ctor.Invoke(args));
			return 1;
		}

		public void Destroy()
		{
			ctor = null;
		}

		public override string ToString()
		{
			return ctor == null ? "LuaConstructor" : ctor.ToString();
		}
	}

	public static class LuaReflection
	{
		const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

		public static void register(LuaState state)
		{
			Table t = new Table(state.script);
			t["getmethod"] = DynValue.NewCallback((ctx, args) => {
				Type type = toType(args[0]);
				Type[] types = toTypes(args.GetArray(2));
				MethodInfo m = types.Length > 0 || args.Count > 2 ? type.GetMethod(args[1].CastToString(), ALL, null, types, null) : type.GetMethod(args[1].CastToString(), ALL);
				return m == null ? DynValue.Nil : state.newUserData(new LuaMethod(m));
			}, "getmethod");
			t["getfield"] = DynValue.NewCallback((ctx, args) => {
				Type type = toType(args[0]);
				string strName = args[1].CastToString();
				// This stub falls back to a property of that name when no field matches. ToLua's
				// tolua.getfield finds fields only and leaves properties to tolua.getproperty.
				FieldInfo f = type.GetField(strName, ALL);
				if (f != null) {
					return state.newUserData(new LuaField(f));
				}
				PropertyInfo p = type.GetProperty(strName, ALL);
				return p == null ? DynValue.Nil : state.newUserData(new LuaField(p));
			}, "getfield");
			t["getconstructor"] = DynValue.NewCallback((ctx, args) => {
				Type type = toType(args[0]);
				ConstructorInfo c = type.GetConstructor(ALL, null, toTypes(args.GetArray(1)), null);
				return c == null ? DynValue.Nil : state.newUserData(new LuaConstructor(c));
			}, "getconstructor");
			// This replaces any global tolua table with one that holds only these three functions.
			// ToLua adds them to its existing tolua table, next to its other helpers.
			state.script.Globals["tolua"] = t;
		}

		// a Type from a Type userdata or a type name
		static Type toType(DynValue v)
		{
			if (v.Type == DataType.UserData && v.UserData.Object is Type) {
				return (Type)v.UserData.Object;
			}
			Type t = v.Type == DataType.String ? findType(v.String) : null;
			if (t == null) {
				throw new ScriptRuntimeException("unknown type: " + v.ToPrintString());
			}
			return t;
		}

		static Type[] toTypes(DynValue[] vs)
		{
			Type[] types = new Type[vs.Length];
			for (int i = 0; i < vs.Length; i++) {
				types[i] = toType(vs[i]);
			}
			return types;
		}

		public static Type findType(string strName)
		{
			if (string.IsNullOrEmpty(strName)) {
				return null;
			}
			Type t = Type.GetType(strName);
			if (t != null) {
				return t;
			}
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) {
				t = asm.GetType(strName);
				if (t != null) {
					return t;
				}
			}
			return null;
		}

		internal static object[] readArgs(IntPtr L, int nPos, ParameterInfo[] ps)
		{
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++) {
				args[i] = LuaStack.changeType(ToLua.ToObject(L, nPos + i), ps[i].ParameterType);
			}
			return args;
		}
	}
}
