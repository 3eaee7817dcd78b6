// Stand-in for the Unity engine's Android bridge: AndroidJavaClass reaches the class of that full
// name among the stand-ins (stubs/AndroidSdk), and UnityPlayer.UnitySendMessage is how that
// native side answers: the message reaches the named object on the main thread, next frame.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaClass : IDisposable
	{
		Type kClass;

		public AndroidJavaClass(string className)
		{
			kClass = Serializer.findType(className);
			if (kClass == null) {
				throw new Exception("java.lang.ClassNotFoundException: " + className);
			}
		}

		public void CallStatic(string methodName, params object[] args)
		{
			MethodInfo method = kClass.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
			if (method == null) {
				throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			}
			method.Invoke(null, args);
		}

		public void Dispose()
		{
		}
	}

	public static class UnityPlayer
	{
		public static void UnitySendMessage(string strReceiver, string strMethod, string strMessage)
		{
			Engine.runOnMainThread(() => {
				GameObject go = GameObject.Find(strReceiver);
				if (go == null) {
					Debug.LogError("UnitySendMessage: no object " + strReceiver);
					return;
				}
				go.SendMessage(strMethod, strMessage);
			});
		}
	}
}
