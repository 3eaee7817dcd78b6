using UnityEngine;

/// <summary>
/// 用户信息（单例）
/// </summary>
public class YZUserInfo : YZSingleton<YZUserInfo> {
    // user data
    private int nUID;				// UID

    private bool bSwitchAccount = false;		// 是否是切换账号
    private bool bAllFunctionOpen = true;		// 审核模式下，所有的开关是否打开
    /// <summary>
    /// Holds the psid; per the field note, it takes the CID when the login has no psid.
    /// </summary>
    private string strPlatUID = string.Empty;	// 渠道UID，专指psid，当是pg登录的时候，psid为空，此时取cid
    private string strPlatID = string.Empty;	// 渠道ID
    private string strCID = string.Empty;		// CID，第三方登录的唯一用户ID.
    private string strVersion = string.Empty;	// 版本号，固定
    private string strDriverid = string.Empty;	// 设备号，IMSI，如果没取到，则取UUID
    private string strModel = string.Empty;		// 设备型号
    private string strSSID = string.Empty;		// 推广员账号
    private string strPlatSex = string.Empty;	// 渠道性别
    private string strPlatIcon = string.Empty;	// 渠道头像
    private string strPlatName = string.Empty;	// 渠道昵称

    /// <summary>
    /// Default language ID until setLanguageID is called.
    /// </summary>
    private string strLanguageID = "44";		// 语言ID 中文固定44
    private string strReconnectToken = string.Empty;// 重连token
	
	/// <summary>
	/// 设置UID.
	/// </summary>
	public void setUID(int nUID) {
        this.nUID = nUID;
    }
	
	/// <summary>
	/// 获取UID.
	/// </summary>
	public int getUID() {
        return nUID;
    }
	
	/// <summary>
	/// 判断是否登录成功.
	/// </summary>
	/// <returns>true:登录成功
	/// false:登录失败</returns>
    public bool isLogin() {
        // A UID of zero means not logged in; clearUID returns to that state.
        return nUID == 0 ? false : true;
    }

	/// <summary>
	/// 清除UID.
	/// </summary>
    public void clearUID() {
        nUID = 0;
    }

	/// <summary>
	/// 判断是否切换账号登录.
	/// </summary>
	/// <returns>true:切换账号，强制停止
	/// false:不是切换账号</returns>
    public bool isSwitchAccount() {
        return bSwitchAccount;
    }

	/// <summary>
	/// 设置是否切换账号.
	/// </summary>
	/// <param name="bSwitchAccount">If set to <c>true</c> b switch account.</param>
    public void setSwitchAccount(bool bSwitchAccount) {
        this.bSwitchAccount = bSwitchAccount;
    }
	
	/// <summary>
	/// Determines whether this instance is all function open.
	/// </summary>
	/// <returns><c>true</c> if this instance is all function open; otherwise, <c>false</c>.</returns>
	public bool isAllFunctionOpen()
	{
		return bAllFunctionOpen;
	}
	
	/// <summary>
	/// Sets the all function open.
	/// </summary>
	public void setAllFunctionOpen(bool bAllFunctionOpen)
	{
		this.bAllFunctionOpen = bAllFunctionOpen;
	}

	/// <summary>
	/// 获取psid.
	/// </summary>
	public string getPlatUID() {
        return strPlatUID;
    }

	/// <summary>
	/// 获取平台id.
	/// </summary>
	public string getPlatID() {
        return strPlatID;
    }

	/// <summary>
	/// 获取cid.
	/// </summary>
	public string getCID() {
        return strCID;
    }

	/// <summary>
	/// 获取版本号.
	/// </summary>
	public string getVersion() {
        return strVersion;
    }

	/// <summary>
	/// 获取驱动ID.
	/// </summary>
	public string getDriverid() {
        return strDriverid;
    }

	/// <summary>
	/// 获取型号.
	/// </summary>
	public string getModel() {
        return strModel;
    }

	/// <summary>
	/// 获取SSID.
	/// </summary>
	public string getSSID() {
        return strSSID;
    }

	/// <summary>
	/// 获取平台性别.
	/// </summary>
	public string getPlatSex() {
        return strPlatSex;
    }

	/// <summary>
	/// 获取平台头像.
	/// </summary>
	public string getPlatIcon() {
        return strPlatIcon;
    }

	/// <summary>
	/// 获取平台名称.
	/// </summary>
	public string getPlatName() {
        return strPlatName;
    }

	/// <summary>
	/// 设置语言ID
	/// </summary>
	/// <param name="strLanguageID">语言ID.</param>
    public void setLanguageID(string strLanguageID) {
        // EV_LANGUAGE_CHANGE is raised on every call, even when the ID is unchanged, so listeners
        // must tolerate repeated events.
        this.strLanguageID = strLanguageID;
		// 推送语言更新事件
		YZEvent.pushEvent(EventID.EV_LANGUAGE_CHANGE);
    }

	/// <summary>
	/// 获取语言ID
	/// </summary>
	public string getLanguageID() {
        return strLanguageID;
    }

	/// <summary>
	/// 获取重连token
	/// </summary>
	public string getReconnectToken() {
        return strReconnectToken;
    }
	
	/// <summary>
	/// 设置重连token
	/// </summary>
	/// <param name="strReconnectToken">重连token</param>
	public void setReconnectToken(string strReconnectToken) {
        this.strReconnectToken = strReconnectToken;
    }
	
	/// <summary>
	/// 初始化登录数据
	/// </summary>
	/// <param name="data">数据</param>
	public void initLoginInfo(LitJson.JsonData data) {
		// Every call overwrites all login fields; what a missing key yields is up to
		// YZTools.getData.
		strPlatUID = YZTools.getData<string>(data, "platuid");		// 登录后服务器返回的PSID
		strPlatID = YZTools.getData<string>(data, "plat");			// 登录后服务器返回的平台ID
		strCID = YZTools.getData<string>(data, "cid");				// 登录后服务器返回的CID
		
		strVersion = YZTools.getData<string>(data, "appVersion");	// 登录后服务器返回的版本号
		strDriverid = YZTools.getData<string>(data, "driverid");	// 登录后服务器返回的设备ID
		strModel = YZTools.getData<string>(data, "model");			// 登录后服务器返回的设备型号
		strSSID = YZTools.getData<string>(data, "ssid");			// 登录后服务器返回的推广ID
		
		strPlatSex = YZTools.getData<string>(data, "sex");			// 登录后服务器返回的性别
		strPlatIcon = YZTools.getData<string>(data, "faceImg");		// 登录后服务器返回的头像
		strPlatName = YZTools.getData<string>(data, "name");		// 登录后服务器返回的名称
		
		// A missing allFunctionOpen key defaults to 1, so switches stay open; any value other than
		// 1 closes them.
		bAllFunctionOpen = (YZTools.getData<int>(data, "allFunctionOpen", 1) == 1);	// 审核模式下，开关是否都打开
	}
}
