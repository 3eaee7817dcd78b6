// Stand-in for the Unity engine (UnityEngine): written from the calls that this project's scripts
// make, it runs them on plain .NET. Object is the base of every engine object: a destroyed one
// compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string strName = string.Empty;
		internal bool bDestroyed;
		internal bool bKeep;			// DontDestroyOnLoad

		public virtual string name {
			get { return strName; }
			set { strName = value; }
		}

		public static bool operator ==(Object x, Object y)
		{
			bool bNullX = (object)x == null || x.bDestroyed;
			bool bNullY = (object)y == null || y.bDestroyed;
			if (bNullX || bNullY) {
				return bNullX && bNullY;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public override bool Equals(object other)
		{
			Object obj = other as Object;
			if (other != null && (object)obj == null) {
				return false;
			}
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", name, GetType().Name);
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyLater(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			if ((object)obj != null) {
				obj.bKeep = true;
			}
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>
		/// Clones the hierarchy with its components and their serialized fields; references
		/// inside the copy point into the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (original == null) {
				return null;
			}
			GameObject goOriginal = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (goOriginal == null) {
				return original;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject goClone = cloneObject(goOriginal, map);
			goClone.name = goOriginal.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component) {
					Serializer.copyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			Engine.addToScene(goClone);
			Engine.refresh(goClone);
			return map[original];
		}

		static GameObject cloneObject(GameObject goSource, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(goSource.name, true);
			go.activeSelfValue = goSource.activeSelf;
			map[goSource] = go;
			map[goSource.transform] = go.transform;
			go.transform.localPosition = goSource.transform.localPosition;
			go.transform.localScale = goSource.transform.localScale;
			go.transform.eulerAngles = goSource.transform.eulerAngles;
			foreach (Component comp in goSource.components) {
				if (comp is Transform) {
					continue;
				}
				Component clone = go.addComponentRaw(comp.GetType());
				if (comp is Behaviour) {
					((Behaviour)clone).enabledValue = ((Behaviour)comp).enabledValue;
				}
				map[comp] = clone;
			}
			foreach (Transform tfChild in goSource.transform.children) {
				GameObject goChild = cloneObject(tfChild.gameObject, map);
				goChild.transform.setParentRaw(go.transform);
			}
			return go;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
