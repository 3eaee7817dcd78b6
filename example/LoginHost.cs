using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of the login scene, as Unity loads it: the paths, the scene's objects with
/// LoginScene's serialized fields, frames, and the taps a person makes.
/// </summary>
public static class LoginHost
{
	public const float FRAME_TIME = 1f / 60f;

	/// <summary>
	/// dataPath is the installed package; persistentDataPath the run folder.
	/// </summary>
	public static void setPaths(string strPackagePath, string strRunPath)
	{
		Directory.CreateDirectory(strRunPath);
		Application.dataPath = Path.GetFullPath(strPackagePath);
		Application.persistentDataPath = Path.GetFullPath(strRunPath);
	}

	/// <summary>
	/// The package folder beside the program or above the current folder.
	/// </summary>
	public static string findPackage()
	{
		foreach (string strStart in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory }) {
			for (DirectoryInfo di = new DirectoryInfo(strStart); di != null; di = di.Parent) {
				string strPath = Path.Combine(di.FullName, "package");
				if (File.Exists(Path.Combine(strPath, "assets", "system.db"))) {
					return strPath;
				}
			}
		}
		throw new DirectoryNotFoundException("package/ not found");
	}

	/// <summary>
	/// The Main Camera, then the LoginScene object with the children its fields name. YZSdkScript
	/// wakes after LoginScene has made _Global, so it finds YZNetwork to register with.
	/// </summary>
	public static LoginScene buildScene()
	{
		GameObject goCamera = new GameObject("Main Camera");
		goCamera.AddComponent<Camera>();
		goCamera.AddComponent<UICamera>();

		GameObject goScene = new GameObject("LoginScene");
		goScene.SetActive(false);
		UILabel labStatus = addChild(goScene, "labStatus").AddComponent<UILabel>();
		UILabel labVersion = addChild(goScene, "labVersion").AddComponent<UILabel>();
		GameObject winButton = addChild(goScene, "winButton");
		TweenPosition tpWinButton = winButton.AddComponent<TweenPosition>();
		GameObject btnLogin = addButton(winButton, "btnLogin");
		UIInput iptAccount = addChild(winButton, "iptAccount").AddComponent<UIInput>();
		GameObject mobileButton = addChild(goScene, "mobileButton");
		TweenPosition tpMobileButton = mobileButton.AddComponent<TweenPosition>();
		GameObject btnFacebook = addButton(mobileButton, "btnFacebook");
		GameObject btnGuest = addButton(mobileButton, "btnGuest");
		UIProgressBar progress = addChild(goScene, "progress").AddComponent<UIProgressBar>();

		LoginScene scene = goScene.AddComponent<LoginScene>();
		setField(scene, "labStatus", labStatus);
		setField(scene, "labVersion", labVersion);
		setField(scene, "btnLogin", btnLogin);
		setField(scene, "iptAccount", iptAccount);
		setField(scene, "tpWinButton", tpWinButton);
		setField(scene, "winButton", winButton);
		setField(scene, "btnFacebook", btnFacebook);
		setField(scene, "btnGuest", btnGuest);
		setField(scene, "mobileButton", mobileButton);
		setField(scene, "tpMobileButton", tpMobileButton);
		setField(scene, "progress", progress);
		goScene.SetActive(true);

		goCamera.AddComponent<YZSdkScript>();
		return scene;
	}

	static GameObject addChild(GameObject goParent, string strName)
	{
		GameObject go = new GameObject(strName);
		go.transform.SetParent(goParent.transform);
		return go;
	}

	static GameObject addButton(GameObject goParent, string strName)
	{
		GameObject go = addChild(goParent, strName);
		go.AddComponent<UIButton>();
		return go;
	}

	static void setField(object target, string strName, object value)
	{
		target.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	public static void runFrames(int nCount)
	{
		for (int i = 0; i < nCount; i++) {
			Engine.runFrame(FRAME_TIME);
		}
	}

	/// <summary>
	/// An object by name: a visible one first, else a hidden one.
	/// </summary>
	public static GameObject find(string strName)
	{
		GameObject go = GameObject.Find(strName);
		if (go != null) {
			return go;
		}
		foreach (GameObject goRoot in new GameObject[] { GameObject.Find("LoginScene"), GameObject.Find("_Global") }) {
			if (goRoot == null) {
				continue;
			}
			foreach (Transform tf in goRoot.GetComponentsInChildren<Transform>(true)) {
				if (tf.name == strName) {
					return tf.gameObject;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// click NAME, type NAME TEXT, press NAME, release NAME, focus on|off. Returns what went wrong,
	/// or null.
	/// </summary>
	public static string execute(string strLine)
	{
		string[] parts = strLine.Trim().Split(new char[] { ' ' }, 3);
		string strCmd = parts[0];
		if (strCmd == "focus" && parts.Length > 1) {
			Engine.sendFocus(parts[1] == "on");
			return null;
		}
		if (parts.Length < 2) {
			return "usage: click NAME | type NAME TEXT | press NAME | release NAME | focus on|off | quit";
		}
		GameObject go = find(parts[1]);
		if (go == null) {
			return "no object " + parts[1];
		}
		UIEventListener listener = UIEventListener.Get(go);
		switch (strCmd) {
			case "click":
				if (listener.onClick != null) {
					listener.onClick(go);
				}
				return null;
			case "press":
			case "release":
				if (listener.onPress != null) {
					listener.onPress(go, strCmd == "press");
				}
				return null;
			case "type":
				UIInput input = go.GetComponent<UIInput>();
				if (input == null) {
					return parts[1] + " takes no text";
				}
				input.value = parts.Length > 2 ? parts[2] : string.Empty;
				EventDelegate.Execute(input.onFinishedInput);
				return null;
		}
		return "unknown command " + strCmd;
	}
}
