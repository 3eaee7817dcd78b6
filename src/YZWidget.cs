/*
 * Manages popup interfaces for the scene. It loads prefabs from asset bundles, project folders or
 * Resources, puts instances under the NGUI root, and restacks their UIPanels so the newest popup
 * is in front. A list of MaskInfo entries follows the order in which popups were shown, and after
 * each show or hide, updateMaskPosition moves the single shared mask under the topmost entry that
 * wants a mask and binds that entry's click action. The mask, toast, confirm, loading and
 * network-error widgets are created once in Awake at fixed depths of 0, 800, 700, 600 and 900.
 * Bundle popup panels are renumbered from 200 upward.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using LitJson;

/// <summary>
/// 提示窗口.
/// </summary>
public class YZWidget : MonoBehaviour {
	/// <summary>
	/// Ordered from oldest to newest, and the last entry counts as the top. A name appears at most
	/// once, because addMaskInfo removes an earlier entry with that name first.
	/// </summary>
	private List<MaskInfo>					listMaskInfo = new List<MaskInfo>();		// mask信息列表
	/// <summary>
	/// Keyed by the bare prefab name given to showBundleWidget, without strDirName. A hit skips
	/// loadAssetBundle and shows the popup synchronously.
	/// </summary>
	private Dictionary<string, GameObject>	dictPrefab = new Dictionary<string, GameObject>();	// 预设体缓存
	/// <summary>
	/// Keyed by GameObject name. updateMaskPosition looks up every masked entry here, so each shown
	/// popup, including the shared confirm and network-error objects, must be registered.
	/// </summary>
	private Dictionary<string, GameObject>	dictWidget = new Dictionary<string, GameObject>();	// 界面控制列表
	/// <summary>
	/// Back-to-front stacking order of bundle popup panels. The panels of the global widgets are
	/// never added here.
	/// </summary>
	private List<UIPanel>					panelList = new List<UIPanel>();			// 界面深度列表
	
	private YZConfirmWidget					confirmWidget = null;
	private LoadingWidget					loadingWidget = null;
	private YZMask							mask = null;
	private NetworkErrorWidget				networkErrorWidget = null;
	private YZToast							toastWidget = null;
	
	private static YZWidget					_instance = null;			// instance

	//--------------------------------------------------------------
	// Wiget界面深度设置
	//--------------------------------------------------------------
	private const int WIDGET_BASE_DEPTH = 200;		// Widget基础深度

	// awake function
	private void Awake()
	{
		// Resolves to this component. addWidget refuses to work while this is still null.
		_instance = this.transform.GetComponent<YZWidget>();
		
		// Bookkeeping is reset before the global widgets are built, and the mask is created first
		// of them.
		clearData();
		initMask();
		initToastWidget();
		initConfirmWidget();
		initLoadingWidget();
		initNetworkErrorWidget();
	}
	
	/// <summary>
	/// 获取实例
	/// </summary>
	public static YZWidget getInstance()
	{
		// Null until a YZWidget has run Awake. A later Awake on another YZWidget replaces it.
		return _instance;
	}
	
	/// <summary>
	/// 清除数据
	/// </summary>
	public void clearData()
	{
		// Forgets cached prefabs and tracked instances without destroying them. Objects already in
		// the scene stay, but hideBundleWidget can no longer find them.
		dictPrefab.Clear();
		dictWidget.Clear();
		panelList.Clear();
		
		listMaskInfo.Clear();
		
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// 添加一个全局的界面
	/// </summary>
	/// <param name="strPrefabName">预设体名称.</param>
	/// <param name="nPanelDepth">提示窗口深度.</param>
	private T addGlobalWidget<T>(string strPrefabName, int nPanelDepth) where T : MonoBehaviour {
        // 找到预制体.
        GameObject goPrefab = Resources.Load<GameObject>(strPrefabName);
        // A missing prefab leaves the matching field null, so that widget's show and hide methods
        // return early.
        if (goPrefab == null)
            return null;

        // 添加到场景中.
        GameObject goWidget = NGUITools.AddChild(this.gameObject, goPrefab);
        if (goWidget == null)
            return null;
        // The resource name becomes the object name, which the show methods use as their
        // dictWidget and mask key.
        goWidget.name = strPrefabName;

        // 调整深度.
        List<UIPanel> panelList = getWidgetPanel(goWidget);
        for (int i = 0; i < panelList.Count; ++i) {
            if (panelList[i] != null) {
                // Consecutive depths that keep the prefab's own panel order. For example, depth
                // 700 with two panels gives 700 and 701, and updateAllWidgetPanel never renumbers
                // them.
                panelList[i].depth = nPanelDepth + i;
            }
        }
        goWidget.SetActive(false);

        return goWidget.GetComponent<T>();
    }
	
	/// <summary>
	/// 添加一个界面
	/// </summary>
	private GameObject addWidget(GameObject goPrefab, bool bUseMask, Action callback)
	{
		// 判断界面是否存在
		if(goPrefab == null || _instance == null) {
			// Returns null before Awake or when no prefab is given.
			return null;
		}
		string strName = goPrefab.name;
		
		// A popup that is already open is reused, not cloned twice. It is only restacked, its mask
		// entry is renewed, and then the mask is repositioned last.
		if(!dictWidget.ContainsKey(strName)) {
			// 找到Root Object
			GameObject goRoot = NGUITools.GetRoot(this.gameObject);

			// 添加至Root Object下
			GameObject goClone = NGUITools.AddChild(goRoot, goPrefab);
			// The clone keeps the prefab's name, so hideBundleWidget and updateMaskPosition find
			// it under the same key.
			goClone.name = goPrefab.name;
			
			// 添加进map
			dictWidget.Add(strName, goClone);
		}
		
		// 调整所有界面的深度
		bringWidgetToForeground(dictWidget[strName]);
		
		// 添加一个遮罩信息
		addMaskInfo(strName, bUseMask, callback);
		
		// 调整mask的位置
		updateMaskPosition();
		// Repeat calls return the same instance.
		return dictWidget[strName];
	}
	
	/// <summary>
	/// 隐藏一个界面
	/// </summary>
	/// <param name="goPrefab">弹窗预设体.</param>
	private void hideWidget(GameObject goPrefab)
	{
		// 判断弹窗是否已经创建.
		if(goPrefab == null) {
			return;
		}
		string strName = goPrefab.name;
		// Accepts either a prefab or an instance, since both carry the same name. Unknown names,
		// or entries Unity reports as null, are ignored.
		if(!dictWidget.ContainsKey(strName) || dictWidget[strName] == null) {
			return;
		}
		
		// 调整所有界面的深度
		hideWidgetToBackground(dictWidget[strName]);
		
		// 删除最上层的遮罩信息
		removeTopMaskInfo();
		
		// 调整mask的位置
		updateMaskPosition();
		
		// 彻底删除弹窗
		GameObject.Destroy(dictWidget[strName]);
		// Destroy takes effect at the end of the frame, but the entry is dropped now, so a show
		// within the same frame builds a fresh copy.
		if(dictWidget.ContainsKey(strName)) {
			dictWidget.Remove(strName);
		}
	}
	
	/// <summary>
	/// 将界面移动到最前面
	/// </summary>
	/// <param name="widget">界面.</param>
	private void bringWidgetToForeground(GameObject widget)
	{
		List<UIPanel> panelList = getWidgetPanel(widget);
		if(panelList == null || panelList.Count == 0) {
			return;
		}
		// Each of the widget's panels, in ascending depth, is moved to the end of the shared list.
		// Panels at depths 5 and 9 thus become the two frontmost, in that order.
		foreach(UIPanel panel in panelList) {
			if(panel == null) {
				continue;
			}
			if(this.panelList.Contains(panel)) {
				this.panelList.Remove(panel);
			}
			this.panelList.Add(panel);
		}
		
		updateAllWidgetPanel();
	}
	
	/// <summary>
	/// 将界面移动到最后面
	/// </summary>
	/// <param name="widget">界面.</param>
	private void hideWidgetToBackground(GameObject widget)
	{
		List<UIPanel> panelList = getWidgetPanel(widget);
		if(panelList == null || panelList.Count == 0) {
			return;
		}
		foreach(UIPanel panel in panelList) {
			if(panel == null) {
				continue;
			}
			if(this.panelList.Contains(panel)) {
				// Only removes the panels from the stacking list. Their depths stay as last
				// numbered while the remaining panels are renumbered to close the gap.
				this.panelList.Remove(panel);
			}
		}
		
		updateAllWidgetPanel();
	}
	
	/// <summary>
	/// 获取一个widget身上的所有UIPanel
	/// </summary>
	/// <returns>The widget panel.</returns>
	/// <param name="widget">Widget Parent Object.</param>
	private List<UIPanel> getWidgetPanel(GameObject widget)
	{
		List<UIPanel> panelList = new List<UIPanel>();
		// Always returns a list, which is empty for a null widget.
		if(widget == null) {
			return panelList;
		}
		
		// The true argument also collects panels on inactive children.
		widget.GetComponentsInChildren<UIPanel>(true, panelList);
		if(panelList != null && panelList.Count > 1) {
			// Sorting by current depth keeps the relative order within a prefab through later
			// renumbering.
			panelList.Sort(sortPanel);
		}
		
		return panelList;
	}
	
	// sort panel function
	private int sortPanel(UIPanel x, UIPanel y)
	{
		return x.depth.CompareTo(y.depth);
	}
	
	/// <summary>
	/// 更新所有界面的深度信息
	/// </summary>
	private void updateAllWidgetPanel()
	{
		int nDepthOffset = 0;
		foreach(UIPanel panel in panelList) {
			if(panel == null) {
				continue;
			}
			// With three tracked panels this yields 200, 201 and 202. Null entries, such as panels
			// already destroyed, are skipped and take no depth.
			panel.depth = WIDGET_BASE_DEPTH + nDepthOffset;
			nDepthOffset += 1;
		}
	}
	
	/// <summary>
	/// 加载ab包.
	/// </summary>
	public void showBundleWidget(string strPrefabName, string strDirName, Action<GameObject, LuaTable> callback)
	{
		// Defaults to a mask that is shown but does nothing when clicked.
		showBundleWidget(strPrefabName, strDirName, callback, true, false);
	}

	public void showBundleWidget(string strPrefabName, string strDirName, Action<GameObject, LuaTable> callback, bool bUseMask, bool bMaskClickHide)
	{
		// Without a callback, the shown object is only passed to YZTools.visibleGameObject.
		if(callback == null)
			callback = (goWidget, luaObject) => {
				YZTools.visibleGameObject(goWidget);
			};
		
		// 判断prefab名是否为空
		if(string.IsNullOrEmpty(strPrefabName)) {
			// An empty name still reports back, with both values null.
			if(callback != null)
				callback(null, null);
			return;
		}
		
		if(dictPrefab.ContainsKey(strPrefabName)) {
			// 如果存在，则无需加载
			LuaTable luaObject = null;
			GameObject tempWidget = null;
			YZLuaBehaviour behaviour = null;
			
			tempWidget = addWidget(dictPrefab[strPrefabName], bUseMask, () => {
				// The mask click closes this popup only when bMaskClickHide is set.
				if(bMaskClickHide) {
					hideBundleWidget(strPrefabName);
				}
			});
			// The LuaTable comes from a YZLuaBehaviour found on the widget, so callers get null
			// when the widget has none.
			behaviour = YZTools.findComponent<YZLuaBehaviour>(tempWidget);
			if(behaviour != null) {
				luaObject = behaviour.getLuaObject();
			}
			
			// 调用回调
			if(callback != null)
				callback(tempWidget, luaObject);
		}
		else {
			// 如果不存在，则进行资源加载
			StartCoroutine(loadAssetBundle(strPrefabName, strDirName, (goPrefab) => {
				LuaTable luaObject = null;
				GameObject tempWidget = null;
				YZLuaBehaviour behaviour = null;
				
				// When loading fails, the callback is never invoked, unlike the empty-name case.
				if(goPrefab != null) {
					// Caching the prefab makes later shows synchronous; a second load of the same
					// name that overlapped this one replaces the entry.
					dictPrefab[strPrefabName] = goPrefab;
					tempWidget = addWidget(goPrefab, bUseMask, () => {
						if(bMaskClickHide) {
							hideBundleWidget(strPrefabName);
						}
					});
					behaviour = YZTools.findComponent<YZLuaBehaviour>(tempWidget);
					if(behaviour != null) {
						luaObject = behaviour.getLuaObject();
					}

					// 调用回调
					if(callback != null)
						callback(tempWidget, luaObject);
				}
			}));
		}
	}
	
	/// <summary>
	/// 隐藏一个界面.
	/// </summary>
	/// <param name="strPrefabName">预设体名称.</param>
	public void hideBundleWidget(string strPrefabName)
	{
		// Looks up the live instance by prefab name. Names that are not open are ignored.
		if(dictWidget.ContainsKey(strPrefabName)) {
			hideWidget(dictWidget[strPrefabName]);
		}
	}
	
	/// <summary>
	/// 根据预设体名称异步加载ab包
	/// </summary>
	/// <param name="strPrefabName">预设体名称，如果为空，则立即回调.</param>
	/// <param name="callback">加载完成或者加载失败后的回调，回调参数为{ Prefab }.</param>
	private IEnumerator loadAssetBundle(string strPrefabName, string strDirName, Action<GameObject> callback)
	{
		// The bundle name stays bare while the load path gains the directory. For example, "Shop"
		// with directory "UI" loads bundle "Shop" but the Resources path "UI/Shop".
		string strBundleName = strPrefabName;
		if(!string.IsNullOrEmpty(strDirName)) {
			strPrefabName = string.Format("{0}/{1}", strDirName, strPrefabName);
		}
		
		GameObject prefab = null;
		// Without bundles, the lookup tries Prefab/Bundle and then Prefab/Resources under
		// Application.dataPath, and loads by project-relative path.
		if(!YZGame.bUseBundle) {
			// 如果不是绑定形式，则从Assets目录下进行加载
			string strFullPath = string.Format("{0}/Prefab/Bundle/{1}.prefab", Application.dataPath, strPrefabName);
			if(!File.Exists (strFullPath)) {
				strFullPath = string.Format("{0}/Prefab/Resources/{1}.prefab", Application.dataPath, strPrefabName);
			}
			if(File.Exists(strFullPath)) {
				strFullPath = YZTools.getRelativePath(strFullPath);
				prefab = Resources.LoadAssetAtPath(strFullPath, typeof(GameObject)) as GameObject;
			}
		}
		else {
			// 如果是绑定形式，则进行异步加载.
			string strBundlePath = YZTools.getBundlePath(strBundleName);
			if(!string.IsNullOrEmpty(strBundlePath)) {
				string strPath = string.Format("file:///" + strBundlePath);
				WWW www = new WWW(strPath);
				// Polls every 0.1 s, so completion is noticed up to 0.1 s late.
				while (!www.isDone) {
					yield return new WaitForSeconds(0.1f);
				}
				if(www.assetBundle != null) {
					prefab = (GameObject)www.assetBundle.Load(strBundleName, typeof(GameObject));
					// Unload(false) frees the bundle but keeps the prefab just loaded usable.
					www.assetBundle.Unload(false);
				}
				www.Dispose();
			}
		}
		
		// 另一种情况：再从Resources下进行加载
		if(prefab == null) {
			// The last fallback for both modes, a Resources load using the directory-prefixed
			// name.
			prefab = Resources.Load<GameObject>(strPrefabName);
		}
		
		// Always fires, with null when every source failed.
		if(callback != null) {
			callback(prefab);
		}
	}

	/// <summary>
	/// 加载预制体
	/// </summary>
	/// <param name="strPrefabName">预设体名字.</param>
	/// <param name="strDirName">目录名.</param>
	/// <param name="callback">回调{ Prefab }.</param>
	public void loadPrefab(string strPrefabName, string strDirName, Action<GameObject> callback)
	{
		// Loads without creating an instance or caching the prefab. In non-bundle mode the
		// coroutine never yields, so the callback runs before StartCoroutine returns.
		StartCoroutine(loadAssetBundle(strPrefabName, strDirName, (goPrefab) => {
			if(callback != null) {
				callback(goPrefab);
			}
		}));
	}

	//--------------------------------------------------------------
	// 弹出提示框
	//--------------------------------------------------------------
	/// <summary>
	/// 初始化确定窗口.
	/// </summary>
	private void initConfirmWidget() {
        // 初始化提示窗口.
        confirmWidget = addGlobalWidget<YZConfirmWidget>("ConfirmWidget", 700);
	}

	/// <summary>
	/// 显示确定窗口.
	/// </summary>
	/// <param name="strMsg">提示文本.</param>
	public void showConfirmWidget(string strMsg) {
		// Chains down to the four-argument overload with the OK label and no close on mask click.
		showConfirmWidget(strMsg, null);
	}

	/// <summary>
	/// 显示确定窗口.
	/// </summary>
	/// <param name="strMsg">提示文本.</param>
	/// <param name="callback">回调函数.</param>
	public void showConfirmWidget(string strMsg, Action callback) {
        showConfirmWidget(strMsg, callback, YZString.STR_BUTTON_OK);
    }

	/// <summary>
	/// 显示确定窗口.
	/// </summary>
	/// <param name="strMsg">提示文本.</param>
	/// <param name="callback">回调函数.</param>
	/// <param name="strButtonText">按钮文本.</param>
	public void showConfirmWidget(string strMsg, Action callback, string strButtonText)
	{
		showConfirmWidget(strMsg, callback, strButtonText, false);
	}

	public void showConfirmWidget(string strMsg, Action callback, string strButtonText, bool bMaskClickHide)
	{
		// Does nothing if the ConfirmWidget prefab was missing at Awake.
		if (confirmWidget == null) {
            return;
        }
        // Confirm and query share this one object, and with it one dictWidget key and one mask
        // entry.
        string strName = confirmWidget.name;
        confirmWidget.confirm(strMsg, callback, strButtonText);

        // 添加进map
        if (!dictWidget.ContainsKey(strName)) {
            // Registration lets updateMaskPosition parent the mask under this object. It stays
            // registered after hideConfirmWidget.
            dictWidget.Add(strName, confirmWidget.gameObject);
        }
        // Repeated shows keep a single entry, which moves to the top.
        addMaskInfo(strName, true, () => {
			if (bMaskClickHide) {
                // A mask click counts as pressing the confirm button.
                confirmWidget.onSureClicked();
            }
        });

        // 调整mask的位置
        updateMaskPosition();
	}

	/// <summary>
	/// 显示选择窗口.
	/// </summary>
	/// <param name="strMsg">提示文本.</param>
	/// <param name="callback">回调函数.</param>
	public void showQueryWidget(string strMsg, Action<bool> callback) {
		// Defaults to Cancel on the left and OK on the right.
		showQueryWidget(strMsg, callback, YZString.STR_BUTTON_CANCEL, YZString.STR_BUTTON_OK);
	}
	
	public void showQueryWidget(string strMsg, Action<bool> callback, string strLeftButton, string strRightButton)
	{
		showQueryWidget(strMsg, callback, strLeftButton, strRightButton, false);
	}

	public void showQueryWidget(string strMsg, Action<bool> callback, string strLeftButton, string strRightButton, bool bMaskClickHide) {
		if(confirmWidget == null) {
			return;
		}
		string strName = confirmWidget.name;
        confirmWidget.query(strMsg, callback, strLeftButton, strRightButton);

		// 添加进map
		if(!dictWidget.ContainsKey(strName)) {
			dictWidget.Add(strName, confirmWidget.gameObject);
		}
		addMaskInfo(strName, true, () => {
			if(bMaskClickHide) {
				// A mask click counts as cancel.
				confirmWidget.onCancelClicked();
			}
		});

		// 调整mask的位置
		updateMaskPosition();
	}
	
	/// <summary>
	/// 隐藏提示窗.
	/// </summary>
	public void hideConfirmWidget()
	{
		if (confirmWidget == null) {
            return;
        }
        // Pops the newest mask entry, whichever popup it belongs to, before hiding.
        removeTopMaskInfo();
        updateMaskPosition();
        confirmWidget.hideWidget();
	}

	//--------------------------------------------------------------
	// 网络加载界面
	//--------------------------------------------------------------
	/// <summary>
	/// 初始化等待界面.
	/// </summary>
	private void initLoadingWidget() {
		// 初始化等待窗口
		loadingWidget = addGlobalWidget<LoadingWidget>("LoadingWidget", 600);
	}

	/// <summary>
	/// 显示网络等待窗口.
	/// </summary>
	/// <param name="strTips">提示语.</param>
	public void showLoadingWidget(string strTips) {
		// Loading gets no mask entry and is not stacked.
		if (loadingWidget != null) {
            loadingWidget.showLoadingWidget(strTips);
        }
	}
	
	/// <summary>
	/// 隐藏网络等待窗口.
	/// </summary>
	public void hideLoadingWidget() {
		if (loadingWidget != null) {
            loadingWidget.hideLoadingWidget();
        }
    }

	//--------------------------------------------------------------
	// mask方法
	//--------------------------------------------------------------
	/// <summary>
	/// 初始化遮罩.
	/// </summary>
	private void initMask() {
        // 初始化提示窗口.
        mask = addGlobalWidget<YZMask>("Mask", 0);
        // Starts with no click action. updateMaskPosition assigns one once a masked popup is on
        // top.
        if (mask != null) {
            mask.setCallback(null);
        }
    }

	/// <summary>
	/// 添加一个mask
	/// </summary>
	/// <param name="strName">界面名</param>
	/// <param name="bUseMask">是否使用遮罩</param>
	/// <param name="callback">点击遮罩回调</param>
	private void addMaskInfo(string strName, bool bUseMask, Action callback)
	{
		int nSameIndex = -1;
		for(int i = 0, count = listMaskInfo.Count; i < count; ++i) {
			// Repeating a name moves it to the end, so [A, B, C] plus B gives [A, C, B].
			if(listMaskInfo[i].strName == strName) {
				nSameIndex = i;
				break;
			}
		}
		if(nSameIndex >= 0) {
			listMaskInfo.RemoveAt(nSameIndex);
		}
		listMaskInfo.Add(new MaskInfo(strName, bUseMask, callback));
	}
	
	/// <summary>
	/// 移除顶层的mask信息
	/// </summary>
	private void removeTopMaskInfo()
	{
		// An empty list is left unchanged.
		int nCount = listMaskInfo.Count;
		if(nCount > 0) {
			listMaskInfo.RemoveAt(nCount - 1);
		}
	}
	
	/// <summary>
	/// 获取顶层Mask信息.bUseMask为true
	/// </summary>
	/// <returns>The top mask info.</returns>
	private MaskInfo getTopMaskInfo()
	{
		MaskInfo maskInfo = null;
		for(int i = listMaskInfo.Count - 1; i >= 0; --i) {
			// Scans from newest to oldest and skips entries without a mask. [A(mask), B(no mask)]
			// returns A, so a maskless popup on top leaves the mask under A.
			if(listMaskInfo[i].bUseMask) {
				maskInfo = listMaskInfo[i];
				break;
			}
		}
		return maskInfo;
	}
	
	/// <summary>
	/// 更新Mask位置和深度.
	/// </summary>
	private void updateMaskPosition()
	{
		if(mask == null) {
			return;
		}
		
		MaskInfo maskInfo = getTopMaskInfo();
		// The mask is hidden whenever no masked entry remains.
		mask.gameObject.SetActive(maskInfo != null);
		
		// 如果maskInfo不为空，则将mask挂载到当前Object上
		// 如果为空，则将mask挂到widget的parent下
		// 调整Mask的深度
		if(maskInfo != null) {
			// Requires the entry's name to be a key of dictWidget, or this indexer throws.
			Transform parentTransform = dictWidget[maskInfo.strName].transform;
			mask.transform.SetParent(parentTransform);
			mask.setCallback(maskInfo.onMaskClicked);
			UISprite sprite = mask.GetComponent<UISprite>();
			if(sprite != null) {
				sprite.enabled = false;
				// Turning the sprite off and on makes it register again with the panel of its new
				// parent.
				sprite.enabled = true;
			}
		}
		else {
			// With no masked popup, the mask goes back under this manager with no click action.
			mask.transform.SetParent(this.transform);
			mask.setCallback(null);
		}
	}
	
	//-------------------------------------------------------------
	// 网络错误界面
	//-------------------------------------------------------------
	/// <summary>
	/// initNetworkErrorWidget
	/// </summary>
	private void initNetworkErrorWidget()
	{
		// 900 is the highest of the fixed global depths.
		networkErrorWidget = addGlobalWidget<NetworkErrorWidget>("NetworkErrorWidget", 900);
	}
	
	/// <summary>
	/// showNetworkErrorWidget
	/// </summary>
	public void showNetworkErrorWidget()
	{
		if(networkErrorWidget == null) {
			return;
		}
		
		string strName = networkErrorWidget.name;
		
		networkErrorWidget.showNetworkErrorWidget();
		
		if(!dictWidget.ContainsKey(strName)) {
			dictWidget.Add(strName, networkErrorWidget.gameObject);
		}
		
		// A null action means a mask click does nothing here.
		addMaskInfo(strName, true, null);
		updateMaskPosition();
	}
	
	/// <summary>
	/// hideNetworkErrorWidget
	/// </summary>
	public void hideNetworkErrorWidget()
	{
		if(networkErrorWidget == null) {
			return;
		}
		// Pops the newest mask entry, as hideConfirmWidget does.
		removeTopMaskInfo();
		updateMaskPosition();
		
		networkErrorWidget.hideNetworkErrorWidget();
	}

	//-------------------------------------------------------------
	// toast界面
	//-------------------------------------------------------------
	/// <summary>
	/// initToastWidget
	/// </summary>
	private void initToastWidget() {
		// Toast at depth 800, shown without a mask entry.
		toastWidget = addGlobalWidget<YZToast>("ToastWidget", 800);
	}
	
	/// <summary>
	/// showToast.
	/// </summary>
	/// <param name="strToast">toast内容</param>
	public void showToast(string strToast) {
		if(toastWidget != null) {
			toastWidget.showToast(strToast);
        }
	}
	
	/// <summary>
	/// hideToast
	/// </summary>
	public void hideToast()
	{
		if(toastWidget != null) {
			toastWidget.hideToast();
		}
	}
}

/// <summary>
/// One entry per shown popup. The name is the dictWidget key, bUseMask decides whether the shared
/// mask may sit under that popup, and onMaskClicked, which may be null, becomes the mask's callback
/// while the entry is the top masked one.
/// </summary>
public class MaskInfo {
	public	Action	onMaskClicked;
	public	string	strName = string.Empty;
	public	bool	bUseMask = true;
	public MaskInfo(string strName, bool bUseMask, Action callback) {
		this.strName = strName;
		this.bUseMask = bUseMask;
		this.onMaskClicked = callback;
	}
}
