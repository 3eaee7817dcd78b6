/// <summary>
/// Exposes the static helper class YZTools to Lua scripts through the tolua binding layer. Register
/// opens a static Lua library named YZTools and binds each Lua-facing name to one of the callbacks
/// below; it has to run on a LuaState before any script on that state can call these names. Each
/// callback follows the same path: it reads its arguments off the Lua stack, converts them to C#
/// values, calls the YZTools method of the same name, pushes any result back, and returns how many
/// values it pushed. Fixed-signature callbacks reject a wrong argument count or type with a Lua
/// error. Overloaded ones count the arguments and test their types to pick a YZTools overload,
/// raising an "invalid arguments" error when none fits, and any C# exception is caught and turned
/// into a Lua error.
/// </summary>
public class YZToolsWrap
{
	/// <summary>
	/// Binds the callbacks of this class into a LuaState; scripts can reach them only after this
	/// has run on that state. The Lua name of each entry is the string literal passed to
	/// RegFunction, not the C# method name. Changing a string breaks every script that uses the old
	/// name, while renaming a C# method only needs its RegFunction line updated.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginStaticLibs makes the static library table YZTools the current target, so the
		// RegFunction calls that follow are placed inside it and scripts reach them as
		// YZTools.name.
		L.BeginStaticLibs("YZTools");
		// Names are bound exactly as spelled here and are case-sensitive in Lua: a script must
		// call YZTools.GetTimeStamp with a capital G but YZTools.getMSTimeStamp with a lower-case
		// g.
		L.RegFunction("showErrorTips", showErrorTips);
		L.RegFunction("getBundlePath", getBundlePath);
		L.RegFunction("toLocalUnit", toLocalUnit);
		L.RegFunction("toLocalString", toLocalString);
		L.RegFunction("toHttp", toHttp);
		L.RegFunction("getDataPath", getDataPath);
		L.RegFunction("getRunPath", getRunPath);
		L.RegFunction("getDataPathFile", getDataPathFile);
		L.RegFunction("getRunPathFile", getRunPathFile);
		L.RegFunction("getRelativePath", getRelativePath);
		L.RegFunction("getDownloadPath", getDownloadPath);
		L.RegFunction("clearDownloadPath", clearDownloadPath);
		L.RegFunction("copyFile", copyFile);
		L.RegFunction("mapToJson", mapToJson);
		L.RegFunction("md5", md5);
		L.RegFunction("md5file", md5file);
		L.RegFunction("addNewTips", addNewTips);
		L.RegFunction("setNewTipsSate", setNewTipsSate);
		L.RegFunction("checkNewTips", checkNewTips);
		L.RegFunction("getNewTipsState", getNewTipsState);
		// The four platform entries below each take one Lua function; whether it runs on the
		// current platform is decided inside YZTools, not in this wrapper.
		L.RegFunction("pcExecute", pcExecute);
		L.RegFunction("androidExecute", androidExecute);
		L.RegFunction("iosExecute", iosExecute);
		L.RegFunction("androidAndiosExecute", androidAndiosExecute);
		L.RegFunction("isEditor", isEditor);
		L.RegFunction("parserMaxCard", parserMaxCard);
		L.RegFunction("getUserPoker", getUserPoker);
		L.RegFunction("GetTimeStamp", GetTimeStamp);
		L.RegFunction("addTimeStamp", addTimeStamp);
		L.RegFunction("getUniqueID", getUniqueID);
		L.RegFunction("getMSTimeStamp", getMSTimeStamp);
		L.RegFunction("getCurrTime", getCurrTime);
		L.RegFunction("getToday", getToday);
		// The finder entries from here to findChildTweenScale each take a parent and a child name
		// string and hand back whatever the matching YZTools method returns for them.
		L.RegFunction("findChildLuaObject", findChildLuaObject);
		L.RegFunction("findChildTransform", findChildTransform);
		L.RegFunction("findChildGameObject", findChildGameObject);
		L.RegFunction("findChildUILabel", findChildUILabel);
		L.RegFunction("findChildUISprite", findChildUISprite);
		L.RegFunction("findChildUITexture", findChildUITexture);
		L.RegFunction("findChildUIButton", findChildUIButton);
		L.RegFunction("findChildUIWidget", findChildUIWidget);
		L.RegFunction("findChildUIPanel", findChildUIPanel);
		L.RegFunction("findChildUIGrid", findChildUIGrid);
		L.RegFunction("findChildUIInput", findChildUIInput);
		L.RegFunction("findChildUITable", findChildUITable);
		L.RegFunction("findChildUIToggle", findChildUIToggle);
		L.RegFunction("findChildUIProgressBar", findChildUIProgressBar);
		L.RegFunction("findChildUIScrollView", findChildUIScrollView);
		L.RegFunction("findChildUIScrollBar", findChildUIScrollBar);
		L.RegFunction("findChildUISlider", findChildUISlider);
		L.RegFunction("findChildTweenAlpha", findChildTweenAlpha);
		L.RegFunction("findChildTweenPosition", findChildTweenPosition);
		L.RegFunction("findChildTweenRotation", findChildTweenRotation);
		L.RegFunction("findChildTweenScale", findChildTweenScale);
		L.RegFunction("visibleGameObject", visibleGameObject);
		L.RegFunction("addButtonDelegate", addButtonDelegate);
		L.RegFunction("addToggleDelegate", addToggleDelegate);
		L.RegFunction("setToggleValue", setToggleValue);
		L.RegFunction("addSliderDelegate", addSliderDelegate);
		L.RegFunction("enableTextButton", enableTextButton);
		L.RegFunction("enableImageButton", enableImageButton);
		L.RegFunction("enableButton", enableButton);
		L.RegFunction("setSpriteName", setSpriteName);
		L.RegFunction("setTextureName", setTextureName);
		L.RegFunction("setText", setText);
		L.RegFunction("addInputDelegate", addInputDelegate);
		L.RegFunction("onTweenFinished", onTweenFinished);
		L.RegFunction("clearTargetChildren", clearTargetChildren);
		L.RegFunction("clearUIGrid", clearUIGrid);
		L.RegFunction("clearUITable", clearUITable);
		L.RegFunction("setSpriteColor", setSpriteColor);
		// EndStaticLibs closes the scope opened by BeginStaticLibs; the two must bracket all the
		// RegFunction calls so that each one is placed in the YZTools table.
		L.EndStaticLibs();
	}
	/// <summary>
	/// Lua entry for YZTools.showErrorTips, taking one JsonData object and returning no values to
	/// Lua. The MonoPInvokeCallback attribute, here and on each callback below, marks the static
	/// method as callable from native Lua; ahead-of-time compiled builds need it before they can
	/// pass the method as a C function pointer. Each callback's int result is the number of values
	/// it leaves on the Lua stack for the caller.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int showErrorTips(System.IntPtr L)
	{
		try
		{
			
			// CheckArgsCount raises a Lua error unless exactly one argument was passed, so
			// YZTools.showErrorTips() with no argument fails before YZTools is reached.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject<T> raises a Lua error when slot 1 holds a value of another type than
			// JsonData.
			LitJson.JsonData arg0 = (LitJson.JsonData)LuaInterface.ToLua.CheckObject<LitJson.JsonData>(L, 1);
			// Nothing is pushed after this call, so the Lua caller receives no return values.
			YZTools.showErrorTips(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			// Any exception from the argument checks or from YZTools is caught here and handed to
			// toluaL_exception, which reports it to Lua as an error. Its return value becomes this
			// callback's result, so the failure surfaces at the Lua call site instead of unwinding
			// through native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getBundlePath: one string in, one string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getBundlePath(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckString reads slot 1 as a string and raises a Lua error for a value it cannot
			// read as one.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = YZTools.getBundlePath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			// Returning 1 tells Lua that the single string pushed just above is the call's result;
			// a count that did not match the pushes would hand the caller the wrong stack values.
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.toLocalUnit, taking one 64-bit integer and returning a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int toLocalUnit(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// tolua_checkint64 reads slot 1 as a long and accepts tolua's int64 values as well as
			// Lua numbers, so a large amount passed as an int64 keeps all of its digits instead of
			// going through a double.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 1);
			string o = YZTools.toLocalUnit(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.toLocalString: a 64-bit integer followed by a number, returning a
	/// string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int toLocalString(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 1);
			// luaL_checknumber yields a double, and the cast to int truncates toward zero, so 2.9
			// arrives as 2 and -1.5 as -1; a value that is not a number raises a Lua error.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string o = YZTools.toLocalString(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.toHttp: one string in, the converted string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int toHttp(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = YZTools.toHttp(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getDataPath, which takes no arguments and returns one string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getDataPath(System.IntPtr L)
	{
		try
		{
			
			// With an expected count of 0, even YZTools.getDataPath(nil) is rejected, because an
			// explicit nil still counts as a passed argument.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = YZTools.getDataPath();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getRunPath; like getDataPath, it takes no arguments and returns one
	/// string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getRunPath(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = YZTools.getRunPath();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getDataPathFile: one string argument in, one string result out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getDataPathFile(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = YZTools.getDataPathFile(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getRunPathFile, with the same one-string-in, one-string-out shape as
	/// getDataPathFile.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getRunPathFile(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = YZTools.getRunPathFile(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getRelativePath: one string in, one string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getRelativePath(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = YZTools.getRelativePath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getDownloadPath, taking no arguments and returning one string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getDownloadPath(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = YZTools.getDownloadPath();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.clearDownloadPath, taking no arguments. It returns 0, so the Lua call
	/// yields no values and a script learns of a failure only through a raised error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int clearDownloadPath(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			YZTools.clearDownloadPath();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.copyFile: two strings in, a boolean out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int copyFile(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The two strings are passed to YZTools in the order they were given in Lua, so
			// swapping them at the call site swaps them in copyFile.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			bool o = YZTools.copyFile(arg0, arg1);
			// lua_pushboolean gives the caller a real Lua true or false, which a script can test
			// directly in an if statement.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.mapToJson, which takes one Lua table and returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int mapToJson(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckLuaTable raises a Lua error when slot 1 is not a table.
			LuaInterface.LuaTable arg0 = LuaInterface.ToLua.CheckLuaTable(L, 1);
			// The table is turned into a dictionary view and then into a Hashtable, because
			// YZTools.mapToJson takes a Hashtable rather than a LuaTable; the LuaTable reference
			// itself never reaches YZTools.
			string o = YZTools.mapToJson(arg0.ToDictTable().ToHashtable());
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.md5: one string in, one string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int md5(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = YZTools.md5(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.md5file, taking one string and returning one string. The wrapper does
	/// not touch the file system itself, so any file error comes from YZTools and is reported
	/// through the catch block.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int md5file(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = YZTools.md5file(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.addNewTips, which takes four arguments in a fixed order and returns a
	/// GameObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int addNewTips(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			// Slot 1 must be a GameObject; the non-generic CheckObject with typeof performs the
			// same kind of checked read as CheckObject<T>.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			// Slot 2 is truncated to int, so an id passed as 3.0 or as 3.7 arrives as 3 in both
			// cases.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// CheckDelegate converts the Lua function in slot 3 into a CheckFun delegate, so
			// YZTools can call back into Lua through it.
			CheckFun arg2 = (CheckFun)LuaInterface.ToLua.CheckDelegate<CheckFun>(L, 3);
			// Slot 4 must hold a NewTipsType value and is read through the same checked object
			// path as slot 1.
			NewTipsType arg3 = (NewTipsType)LuaInterface.ToLua.CheckObject(L, 4, typeof(NewTipsType));
			UnityEngine.GameObject o = YZTools.addNewTips(arg0, arg1, arg2, arg3);
			// PushSealed is tolua's push variant for sealed types such as GameObject; the finders
			// below that return a GameObject use it too.
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.setNewTipsSate: two integers, both truncated toward zero before the
	/// call, and no return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setNewTipsSate(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			YZTools.setNewTipsSate(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.checkNewTips: one integer argument, truncated toward zero, and no
	/// return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int checkNewTips(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			YZTools.checkNewTips(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getNewTipsState: one integer in, one 64-bit integer out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getNewTipsState(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			long o = YZTools.getNewTipsState(arg0);
			// tolua_pushint64 hands the long back through tolua's int64 support rather than as a
			// plain Lua number, which is a double and would round any value beyond 2^53.
			LuaInterface.LuaDLL.tolua_pushint64(L,o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.pcExecute: the Lua function in slot 1 is wrapped as a System.Action
	/// and passed on, and the wrapper returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int pcExecute(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckDelegate<System.Action> raises a Lua error when slot 1 cannot be turned into an
			// Action; any values the Lua function returns are dropped, since Action returns void.
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 1);
			YZTools.pcExecute(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.androidExecute, with the same single-Action shape as pcExecute.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int androidExecute(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 1);
			YZTools.androidExecute(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.iosExecute, again one function argument wrapped as an Action and no
	/// return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int iosExecute(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 1);
			YZTools.iosExecute(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.androidAndiosExecute, taking one function wrapped as an Action and
	/// returning nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int androidAndiosExecute(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 1);
			YZTools.androidAndiosExecute(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.isEditor: no arguments, and a Lua boolean as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int isEditor(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = YZTools.isEditor();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.parserMaxCard: one string in, an int array out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int parserMaxCard(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int[] o = YZTools.parserMaxCard(arg0);
			// The int[] goes through ToLua.Push as one value on the stack, so the caller receives
			// one result however many elements the array holds; an empty array is still one
			// result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getUserPoker, taking one JsonData object and returning an int array
	/// pushed the same way as in parserMaxCard.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getUserPoker(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LitJson.JsonData arg0 = (LitJson.JsonData)LuaInterface.ToLua.CheckObject<LitJson.JsonData>(L, 1);
			int[] o = YZTools.getUserPoker(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.GetTimeStamp, the only Lua name in this library that starts with a
	/// capital letter; it takes no arguments and returns one 64-bit integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTimeStamp(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			long o = YZTools.GetTimeStamp();
			// Pushed through the int64 path, like getNewTipsState, so the full long reaches Lua
			// without rounding.
			LuaInterface.LuaDLL.tolua_pushint64(L,o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.addTimeStamp: one string in, one string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int addTimeStamp(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = YZTools.addTimeStamp(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getUniqueID: no arguments, and one 64-bit integer out, pushed without
	/// passing through a double.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getUniqueID(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			long o = YZTools.getUniqueID();
			LuaInterface.LuaDLL.tolua_pushint64(L,o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getMSTimeStamp, which takes no arguments and returns a long; a script
	/// comparing it with GetTimeStamp receives both as int64 values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getMSTimeStamp(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			long o = YZTools.getMSTimeStamp();
			LuaInterface.LuaDLL.tolua_pushint64(L,o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getCurrTime: no arguments, one string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getCurrTime(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = YZTools.getCurrTime();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.getToday: no arguments, one string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getToday(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = YZTools.getToday();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.findChildLuaObject: a Transform and a child name in, a LuaTable out.
	/// Unlike the finders below, it has a single signature, so a GameObject in slot 1 is rejected
	/// by CheckObject&lt;Transform&gt; instead of being routed to another overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildLuaObject(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			LuaInterface.LuaTable o = YZTools.findChildLuaObject(arg0, arg1);
			// The LuaTable goes back through ToLua.Push as the single result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the two YZTools.findChildTransform overloads, one taking a GameObject parent
	/// and one a Transform parent, each with a child name string. One Lua name covers both
	/// overloads, so the wrapper inspects the Lua arguments itself and calls the overload that
	/// fits.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildTransform(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns how many arguments the script passed, since they are the only
			// values on this call's stack at entry.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			// CheckTypes tests the arguments from slot 1 onward against the listed types without
			// raising, so a failed test just moves on to the next branch. When both branches could
			// accept the arguments, the one listed first wins.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				// ToObject reads without a further type check because CheckTypes has already
				// matched slot 1.
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.Transform o = YZTools.findChildTransform(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.Transform o = YZTools.findChildTransform(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			// This line is reached when no branch matched, for example a call with three arguments
			// or with a number in slot 1; luaL_throw raises a Lua error carrying this message.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildTransform");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildGameObject overloads, dispatched like findChildTransform: the
	/// GameObject-parent form is tested first, then the Transform-parent form, each with a name
	/// string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildGameObject(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.GameObject o = YZTools.findChildGameObject(arg0, arg1);
				// The GameObject result is pushed with PushSealed, as in addNewTips.
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.GameObject o = YZTools.findChildGameObject(arg0, arg1);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			
			// Any other argument shape, including a call with the name missing, ends in this Lua
			// error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildGameObject");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUILabel overloads, using the same two-branch dispatch on the
	/// parent's type; the UILabel result is pushed with the general Push rather than PushSealed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUILabel(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UILabel o = YZTools.findChildUILabel(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UILabel o = YZTools.findChildUILabel(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUILabel");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUISprite overloads: a GameObject or Transform parent plus a child
	/// name, returning a UISprite.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUISprite(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UISprite o = YZTools.findChildUISprite(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UISprite o = YZTools.findChildUISprite(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUISprite");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUITexture overloads, with the same two-branch dispatch, returning
	/// a UITexture.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUITexture(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UITexture o = YZTools.findChildUITexture(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UITexture o = YZTools.findChildUITexture(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUITexture");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIButton overloads, with the same dispatch, returning a UIButton
	/// that the enable*Button entries below also accept.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIButton(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIButton o = YZTools.findChildUIButton(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIButton o = YZTools.findChildUIButton(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIButton");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIWidget overloads, with the same dispatch, returning a UIWidget.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIWidget(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIWidget o = YZTools.findChildUIWidget(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIWidget o = YZTools.findChildUIWidget(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIWidget");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIPanel overloads, with the same dispatch, returning a UIPanel.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIPanel(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIPanel o = YZTools.findChildUIPanel(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIPanel o = YZTools.findChildUIPanel(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIPanel");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIGrid overloads, with the same dispatch, returning a UIGrid; a
	/// grid obtained here is the type clearUIGrid at the end of this class requires.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIGrid(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIGrid o = YZTools.findChildUIGrid(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIGrid o = YZTools.findChildUIGrid(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIGrid");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIInput overloads, with the same dispatch, returning a UIInput of
	/// the type addInputDelegate also accepts.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIInput(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIInput o = YZTools.findChildUIInput(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIInput o = YZTools.findChildUIInput(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIInput");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUITable overloads, with the same dispatch, returning a UITable of
	/// the type clearUITable requires.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUITable(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UITable o = YZTools.findChildUITable(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UITable o = YZTools.findChildUITable(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUITable");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIToggle overloads, with the same dispatch, returning a UIToggle
	/// of the type addToggleDelegate and setToggleValue also accept.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIToggle(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIToggle o = YZTools.findChildUIToggle(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIToggle o = YZTools.findChildUIToggle(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIToggle");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIProgressBar overloads, with the same dispatch, returning a
	/// UIProgressBar.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIProgressBar(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIProgressBar o = YZTools.findChildUIProgressBar(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIProgressBar o = YZTools.findChildUIProgressBar(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIProgressBar");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIScrollView overloads, with the same dispatch, returning a
	/// UIScrollView.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIScrollView(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIScrollView o = YZTools.findChildUIScrollView(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIScrollView o = YZTools.findChildUIScrollView(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIScrollView");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUIScrollBar overloads, with the same dispatch, returning a
	/// UIScrollBar.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUIScrollBar(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIScrollBar o = YZTools.findChildUIScrollBar(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UIScrollBar o = YZTools.findChildUIScrollBar(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUIScrollBar");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildUISlider overloads, with the same dispatch, returning a UISlider
	/// of the type addSliderDelegate also accepts.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildUISlider(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UISlider o = YZTools.findChildUISlider(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UISlider o = YZTools.findChildUISlider(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildUISlider");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildTweenAlpha overloads, with the same dispatch, returning a
	/// TweenAlpha that onTweenFinished accepts.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildTweenAlpha(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				TweenAlpha o = YZTools.findChildTweenAlpha(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				TweenAlpha o = YZTools.findChildTweenAlpha(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildTweenAlpha");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildTweenPosition overloads, with the same dispatch, returning a
	/// TweenPosition that onTweenFinished accepts.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildTweenPosition(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				TweenPosition o = YZTools.findChildTweenPosition(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				TweenPosition o = YZTools.findChildTweenPosition(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildTweenPosition");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildTweenRotation overloads, with the same dispatch, returning a
	/// TweenRotation that onTweenFinished accepts.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildTweenRotation(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				TweenRotation o = YZTools.findChildTweenRotation(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				TweenRotation o = YZTools.findChildTweenRotation(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildTweenRotation");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the findChildTweenScale overloads, with the same dispatch, returning a
	/// TweenScale that onTweenFinished accepts.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int findChildTweenScale(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				TweenScale o = YZTools.findChildTweenScale(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.String>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				TweenScale o = YZTools.findChildTweenScale(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.findChildTweenScale");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.visibleGameObject: a GameObject and a boolean, and no return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int visibleGameObject(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			// luaL_checkboolean raises a Lua error unless slot 2 is an actual boolean, so a number
			// such as 1 is not accepted as true.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			YZTools.visibleGameObject(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the addButtonDelegate overloads: a Transform or a GameObject plus a Lua
	/// function wrapped as an Action. The Transform branch is tested first here, the reverse of the
	/// finder entries, which matters only when the arguments could pass both tests.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int addButtonDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, System.Action>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				// CheckDelegate converts the Lua function into an Action, so when it is invoked it
				// receives no arguments.
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
				YZTools.addButtonDelegate(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.Action>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
				YZTools.addButtonDelegate(arg0, arg1);
				return 0;
			}
			
			// A call whose first argument is neither a Transform nor a GameObject, or whose second
			// is not a function, ends here with a Lua error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.addButtonDelegate");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the addToggleDelegate overloads: a GameObject or a UIToggle plus a Lua
	/// function wrapped as Action&lt;bool&gt;, so the function receives one boolean argument when
	/// invoked.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int addToggleDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.Action<bool>>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				System.Action<bool> arg1 = (System.Action<bool>)LuaInterface.ToLua.CheckDelegate<System.Action<bool>>(L, 2);
				YZTools.addToggleDelegate(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UIToggle, System.Action<bool>>(L, 1))
			{
				UIToggle arg0 = (UIToggle)LuaInterface.ToLua.ToObject(L, 1);
				System.Action<bool> arg1 = (System.Action<bool>)LuaInterface.ToLua.CheckDelegate<System.Action<bool>>(L, 2);
				YZTools.addToggleDelegate(arg0, arg1);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.addToggleDelegate");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the setToggleValue overloads: a GameObject or UIToggle target and a boolean,
	/// with no return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setToggleValue(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.Boolean>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				// lua_toboolean reads slot 2 after CheckTypes has confirmed it is a boolean, so no
				// further check is needed.
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				YZTools.setToggleValue(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UIToggle, System.Boolean>(L, 1))
			{
				UIToggle arg0 = (UIToggle)LuaInterface.ToLua.ToObject(L, 1);
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				YZTools.setToggleValue(arg0, arg1);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.setToggleValue");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the addSliderDelegate overloads: a GameObject or UISlider plus a Lua function
	/// wrapped as Action&lt;float&gt;, which receives one number when invoked.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int addSliderDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.Action<float>>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				System.Action<float> arg1 = (System.Action<float>)LuaInterface.ToLua.CheckDelegate<System.Action<float>>(L, 2);
				YZTools.addSliderDelegate(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UISlider, System.Action<float>>(L, 1))
			{
				UISlider arg0 = (UISlider)LuaInterface.ToLua.ToObject(L, 1);
				System.Action<float> arg1 = (System.Action<float>)LuaInterface.ToLua.CheckDelegate<System.Action<float>>(L, 2);
				YZTools.addSliderDelegate(arg0, arg1);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.addSliderDelegate");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the enableTextButton overloads: a GameObject or UIButton, a boolean and a
	/// Color, in that order; both branches require exactly three arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int enableTextButton(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 3 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.Boolean, UnityEngine.Color>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				// ToColor reads slot 3 as a UnityEngine.Color after CheckTypes has matched it
				// against Color.
				UnityEngine.Color arg2 = LuaInterface.ToLua.ToColor(L, 3);
				YZTools.enableTextButton(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<UIButton, System.Boolean, UnityEngine.Color>(L, 1))
			{
				UIButton arg0 = (UIButton)LuaInterface.ToLua.ToObject(L, 1);
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				UnityEngine.Color arg2 = LuaInterface.ToLua.ToColor(L, 3);
				YZTools.enableTextButton(arg0, arg1, arg2);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.enableTextButton");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the enableImageButton overloads: a GameObject or UIButton and a boolean, with
	/// no return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int enableImageButton(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.Boolean>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				YZTools.enableImageButton(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UIButton, System.Boolean>(L, 1))
			{
				UIButton arg0 = (UIButton)LuaInterface.ToLua.ToObject(L, 1);
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				YZTools.enableImageButton(arg0, arg1);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.enableImageButton");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the enableButton overloads, with the same GameObject-or-UIButton plus boolean
	/// shape as enableImageButton.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int enableButton(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.Boolean>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				YZTools.enableButton(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UIButton, System.Boolean>(L, 1))
			{
				UIButton arg0 = (UIButton)LuaInterface.ToLua.ToObject(L, 1);
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				YZTools.enableButton(arg0, arg1);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.enableButton");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the four setSpriteName overloads: a GameObject or UISprite, a sprite name, and
	/// an optional number. The argument count picks between the two-argument and three-argument
	/// groups, and within each group the target's type picks the overload. The three-argument group
	/// tests UISprite before GameObject, the reverse of the two-argument group.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setSpriteName(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				YZTools.setSpriteName(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UISprite, System.String>(L, 1))
			{
				UISprite arg0 = (UISprite)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				YZTools.setSpriteName(arg0, arg1);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<UISprite, System.String, System.Single>(L, 1))
			{
				UISprite arg0 = (UISprite)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				// lua_tonumber yields a double that is narrowed to float here, so a value like 0.1
				// reaches YZTools as the nearest float rather than the exact double.
				float arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				YZTools.setSpriteName(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String, System.Single>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				float arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				YZTools.setSpriteName(arg0, arg1, arg2);
				return 0;
			}
			
			// For example, setSpriteName(obj) with one argument, or a call with a fourth argument,
			// matches none of the branches and raises this error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.setSpriteName");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the four setTextureName overloads, laid out like setSpriteName: a GameObject
	/// or UITexture, a name, and an optional number, with the argument count choosing the group.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setTextureName(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				YZTools.setTextureName(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UITexture, System.String>(L, 1))
			{
				UITexture arg0 = (UITexture)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				YZTools.setTextureName(arg0, arg1);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<UITexture, System.String, System.Single>(L, 1))
			{
				UITexture arg0 = (UITexture)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				// As in setSpriteName, the third argument is narrowed from double to float.
				float arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				YZTools.setTextureName(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String, System.Single>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				float arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				YZTools.setTextureName(arg0, arg1, arg2);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.setTextureName");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the setText overloads: a GameObject or a UILabel and a string, with no return
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setText(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.String>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				YZTools.setText(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UILabel, System.String>(L, 1))
			{
				UILabel arg0 = (UILabel)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				YZTools.setText(arg0, arg1);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.setText");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the addInputDelegate overloads: a GameObject or UIInput plus a Lua function
	/// wrapped as Action&lt;string&gt;, which receives one string when invoked.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int addInputDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, System.Action<string>>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				System.Action<string> arg1 = (System.Action<string>)LuaInterface.ToLua.CheckDelegate<System.Action<string>>(L, 2);
				YZTools.addInputDelegate(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UIInput, System.Action<string>>(L, 1))
			{
				UIInput arg0 = (UIInput)LuaInterface.ToLua.ToObject(L, 1);
				System.Action<string> arg1 = (System.Action<string>)LuaInterface.ToLua.CheckDelegate<System.Action<string>>(L, 2);
				YZTools.addInputDelegate(arg0, arg1);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.addInputDelegate");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the four onTweenFinished overloads, one per tween type: TweenScale,
	/// TweenRotation, TweenAlpha and TweenPosition, each paired with a Lua function wrapped as an
	/// Action. The branches are tried in that order and the first whose type test passes is called;
	/// a tween of any other type ends in the error below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onTweenFinished(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<TweenScale, System.Action>(L, 1))
			{
				TweenScale arg0 = (TweenScale)LuaInterface.ToLua.ToObject(L, 1);
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
				YZTools.onTweenFinished(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<TweenRotation, System.Action>(L, 1))
			{
				TweenRotation arg0 = (TweenRotation)LuaInterface.ToLua.ToObject(L, 1);
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
				YZTools.onTweenFinished(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<TweenAlpha, System.Action>(L, 1))
			{
				TweenAlpha arg0 = (TweenAlpha)LuaInterface.ToLua.ToObject(L, 1);
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
				YZTools.onTweenFinished(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<TweenPosition, System.Action>(L, 1))
			{
				TweenPosition arg0 = (TweenPosition)LuaInterface.ToLua.ToObject(L, 1);
				System.Action arg1 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
				YZTools.onTweenFinished(arg0, arg1);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.onTweenFinished");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for the clearTargetChildren overloads, taking a single Transform or GameObject.
	/// Because the count is checked against 1, an extra argument makes both branches fail.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int clearTargetChildren(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				YZTools.clearTargetChildren(arg0);
				return 0;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject>(L, 1))
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				YZTools.clearTargetChildren(arg0);
				return 0;
			}
			
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YZTools.clearTargetChildren");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.clearUIGrid, which has one signature and therefore uses a strict
	/// checked read: exactly one argument, and it must be a UIGrid.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int clearUIGrid(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIGrid arg0 = (UIGrid)LuaInterface.ToLua.CheckObject<UIGrid>(L, 1);
			YZTools.clearUIGrid(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.clearUITable: exactly one argument, which must be a UITable, and no
	/// return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int clearUITable(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UITable arg0 = (UITable)LuaInterface.ToLua.CheckObject<UITable>(L, 1);
			YZTools.clearUITable(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua entry for YZTools.setSpriteColor: a UISprite and a Color, exactly two arguments, and no
	/// return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setSpriteColor(System.IntPtr L)
	{
		try
		{
			
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Slot 1 goes through the checked CheckObject<UISprite> read, so a GameObject is
			// rejected here; unlike setSpriteName, this entry has no GameObject form.
			UISprite arg0 = (UISprite)LuaInterface.ToLua.CheckObject<UISprite>(L, 1);
			// ToColor converts slot 2 into the UnityEngine.Color value passed to YZTools.
			UnityEngine.Color arg1 = LuaInterface.ToLua.ToColor(L, 2);
			YZTools.setSpriteColor(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			// As in each callback here, an exception from YZTools is turned into a Lua error
			// rather than crossing back into native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
