/*
 * Drives the client from launch to login on the login screen. Awake loads the ordered domain list
 * from the system database. A kNoNeedForceUpgrade event starts checkDomain, which probes each
 * domain and passes the first good JSON answer to checkDomainSuccess, and that restarts the
 * SocketClient. After the socket connects, kFileState decides which of extraction, update download
 * and bundle loading run, each stage starting the next, until kOpenLoginScene shows the login
 * buttons. After a login succeeds, getUserInfo sends the user request under a five-second timeout.
 * Every handler registered in OnEnable is removed in OnDestroy.
 */
using LitJson;
using Microsoft.Data.Sqlite;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginScene : MonoBehaviour
{
    #region		Fields

    /// <summary>
    /// These references are assigned in the Unity inspector, and only visibleProgress tests its
    /// reference for null before use.
    /// </summary>
    [SerializeField]
    private UILabel labStatus;

    [SerializeField]
    private UILabel labVersion;

    [SerializeField]
    private GameObject btnLogin;

    [SerializeField]
    private UIInput iptAccount;

    [SerializeField]
    private TweenPosition tpWinButton;



    [SerializeField]
    private GameObject winButton;

    [SerializeField]
    private GameObject btnFacebook;

    [SerializeField]
    private GameObject btnGuest;



    [SerializeField]
    private GameObject mobileButton;

    [SerializeField]
    private TweenPosition tpMobileButton;



    [SerializeField]
    private UIProgressBar progress;


    //--------------------------------------------------

    private InitFileState kFileState;

    private bool isShow = true;

    /// <summary>
    /// Filled by onFinishInitDB in order_id order. checkDomain tries the entries in this order and
    /// stops at the first that answers.
    /// </summary>
    private List<string> domainList = new List<string>();

    #endregion

    #region action


    /// <summary>
    /// Handlers are registered here and removed in OnDestroy, where each unregEvent call repeats
    /// the exact delegate type of its regEvent call.
    /// </summary>
    void OnEnable()
    {

        YZEvent.regEvent<Action>(YZGlobalEventTypes.kOpenLoginScene, showLoginUI);
        YZEvent.regEvent<Action>(YZGlobalEventTypes.kCloseLoginWidget, hideLoginWidget);
        YZEvent.regEvent<Action>(YZGlobalEventTypes.kLoginSuccess, loginSuccess);

        // Replies to COMM_GET_USER_DATA reach getUserInfoCallback, which cancels the timeout set
        // in getUserInfo.
        YZNetwork.regNetworkCmd(Constant.COMM_GET_USER_DATA, getUserInfoCallback);
        YZEvent.regEvent<Action<string>>(YZGlobalEventTypes.kCheckDomainSuccess, checkDomainSuccess);
        YZEvent.regEvent<Action>(YZGlobalEventTypes.kCheckDomainFailed, checkDomainFailed);
        YZEvent.regEvent<Action>(YZGlobalEventTypes.kNoNeedForceUpgrade, noNeedForceUpgrade);
        YZEvent.regEvent<Action>(YZGlobalEventTypes.kConnectClientSocketSuccess, connectClientSocketSuccess);
        YZEvent.regEvent<Action<string>>(YZGlobalEventTypes.kServerBeenClosed, serverBeenClosed);
        YZEvent.regEvent<Action<string, float>>(YZGlobalEventTypes.kSetProgress, setProgress);
        YZEvent.regEvent<Action>(YZGlobalEventTypes.kDownLoadFailed, downLoadFailed);

        YZTools.addButtonDelegate(btnFacebook, onFacebookClicked);
        YZTools.addButtonDelegate(btnGuest, onGuestClicked);
        YZTools.addButtonDelegate(btnLogin, onLoginClicked);

        // Runs after the button delegates are attached. It hides both button groups and then plays
        // the group for the current platform.
        initUI();

    }

    // Use this for initialization
    void Start()
    {


        // The music starts after the YZGame.fDelayPlayLoginSceneBGM delay, and StopAllCoroutines
        // in OnDestroy cancels it if the scene is destroyed first.
        StartCoroutine(YZDelay.run(() =>
        {
            YZAudio.playMusic(MusicType.kHall);

        }, YZGame.fDelayPlayLoginSceneBGM));
    }

    void OnDestroy()
    {

        // Stops the music delay and any running checkDomain, executeExtract, executeUpdate or
        // initCommonBundle coroutine along with the object.
        StopAllCoroutines();

        YZEvent.unregEvent<Action>(YZGlobalEventTypes.kOpenLoginScene, showLoginUI);
        YZEvent.unregEvent<Action>(YZGlobalEventTypes.kCloseLoginWidget, hideLoginWidget);
        YZEvent.unregEvent<Action>(YZGlobalEventTypes.kLoginSuccess, loginSuccess);

        YZNetwork.unregNetworkCmd(Constant.COMM_GET_USER_DATA, getUserInfoCallback);
        YZEvent.unregEvent<Action<string>>(YZGlobalEventTypes.kCheckDomainSuccess, checkDomainSuccess);
        YZEvent.unregEvent<Action>(YZGlobalEventTypes.kCheckDomainFailed, checkDomainFailed);
        YZEvent.unregEvent<Action>(YZGlobalEventTypes.kNoNeedForceUpgrade, noNeedForceUpgrade);
        YZEvent.unregEvent<Action>(YZGlobalEventTypes.kConnectClientSocketSuccess, connectClientSocketSuccess);
        YZEvent.unregEvent<Action<string>>(YZGlobalEventTypes.kServerBeenClosed, serverBeenClosed);
        YZEvent.unregEvent<Action<string, float>>(YZGlobalEventTypes.kSetProgress, setProgress);
        YZEvent.unregEvent<Action>(YZGlobalEventTypes.kDownLoadFailed, downLoadFailed);
    }

    #endregion

    #region init

    /// <summary>
    /// 初始化UI
    /// </summary>
    private void initUI()
    {
        // Both labels start empty, and loginSuccess fills in the version later.
        setVersion(string.Empty);
        setState(string.Empty);


        // Hides both button groups and rewinds their tweens so showLoginUI can play them from the
        // start.
        initLoginUI();

        visibleProgress(false);
        showLoginUI();

    }

    private void setVersion(string strVersion)
    {
        YZTools.setText(labVersion, strVersion);
    }

    private void setState(string strState)
    {
        YZTools.setText(labStatus, strState);
    }

    #endregion

    #region button action

    /// <summary>
    /// facebook登陆点击处理函数
    /// </summary>
    private void onFacebookClicked()
    {
        YZSdkScript.login((int)YZSdkScript.LOGIN_TYPE.kLoginFacebook);
    }

    /// <summary>
    /// 匿名登陆点击处理函数
    /// </summary>
    private void onGuestClicked()
    {
        YZSdkScript.login((int)YZSdkScript.LOGIN_TYPE.kLoginGuest);
    }

    /// <summary>
    /// 普通登陆点击处理函数
    /// </summary>
    private void onLoginClicked()
    {
        // Builds a login payload in which the account box is the only typed value and every other
        // field is a fixed test value. The payload goes through mapToJson and JsonMapper so that
        // loginCallback receives JsonData.
        Hashtable kHashTable = new Hashtable();
        kHashTable.Add("platuid", iptAccount.value);        //platform user id 平台账号id; pc登录用
        kHashTable.Add("plat", "1");                        //(登录平台--0匿名登录，1facebook)
        kHashTable.Add("cid", "test");                      //(客户端唯一设备标识)
        kHashTable.Add("driverid", "test_pc");              //(客户设备id)
        kHashTable.Add("model", "synetec_pc");               //(手机型号)
        kHashTable.Add("ssid", "10242048");                 //(APP ID)
        kHashTable.Add("appVersion", "1.0");                //(客户端版本信息)
        kHashTable.Add("name", string.Empty);               //(平台名称)
        kHashTable.Add("sex", 0);                           //(性别)
        kHashTable.Add("faceImg", string.Empty);            //(平台头像url)

        string strPlatJson = YZTools.mapToJson(kHashTable);
        YZSdkScript.loginCallback(JsonMapper.ToObject(strPlatJson));
    }

    #endregion

    #region login ui

    /// <summary>
    /// 初始化登录UI
    /// </summary>
    private void initLoginUI()
    {
        // Disabling the tweens and resetting them to their first frame keeps both groups hidden
        // and still until hideLoginUI plays one.
        tpWinButton.enabled = false;
        tpWinButton.ResetToBeginning();
        YZTools.visibleGameObject(winButton, false);


        tpMobileButton.enabled = false;
        tpMobileButton.ResetToBeginning();
        YZTools.visibleGameObject(mobileButton, false);
    }

    /// <summary>
    /// 展示登录界面
    /// </summary>
    private void showLoginUI()
    {
        setState(string.Empty);
        visibleProgress(false);
        hideLoginUI(false);
    }

    private void hideLoginUI(bool bHide)
    {
        // Each group is toggled inside its platform callback. Its tween is rewound before Play, so
        // it replays from the start on every call, including calls that hide the group.
        YZTools.pcExecute(() =>
        {
            YZTools.visibleGameObject(winButton, !bHide);
            tpWinButton.ResetToBeginning();
            tpWinButton.Play();
        });

        YZTools.androidAndiosExecute(() =>
        {
            YZTools.visibleGameObject(mobileButton, !bHide);

            tpMobileButton.ResetToBeginning();
            tpMobileButton.Play();
        });
    }

    private void visibleProgress(bool bVisible)
    {
        // Showing and hiding both reset the bar to 0, so any stage that shows it starts from
        // empty.
        if (progress != null)
        {
            progress.value = 0;
            progress.gameObject.SetActive(bVisible);
        }
    }

    #endregion

    private void loginSuccess()
    {
        // Listening starts before getUserInfo sends its request.
        YZNetwork.startListener(true);

        YZUserInfo kUserInfo = YZUserInfo.getInstance();
        // For example, a version of 1.0 is shown as V1.0.
        setVersion(string.Format("V{0}", kUserInfo.getVersion()));

        getUserInfo();
    }


    #region handle logined user data

    /// <summary>
    /// userInfo
    /// </summary>
    private void getUserInfo()
    {
        // checkPhysicalMac decides whether the request is sent at all. When it refuses, only a
        // toast is shown and no timeout is set.
        bool bAllow = checkPhysicalMac();
        if (bAllow)
        {
            setState(YZString.STR_LOGIN_INITING_USER_INFO);
            // Cancelling first keeps a single pending timeout even when a retry calls this again.
            // getUserInfoCallback cancels it when any reply arrives; otherwise getUserInfoTimeout
            // fires after 5 seconds. Invoke finds the method by its name, so renaming the method
            // breaks the timeout.
            CancelInvoke("getUserInfoTimeout");
            Invoke("getUserInfoTimeout", 5f);


            YZUserInfo kUserInfo = YZUserInfo.getInstance();
            Hashtable hashTable = new Hashtable();
            // Here ssid holds the reconnect token, unlike the fixed value onLoginClicked puts
            // under the same key.
            hashTable.Add("platuid", kUserInfo.getPlatUID());
            hashTable.Add("name", kUserInfo.getPlatName());
            hashTable.Add("faceimg", kUserInfo.getPlatIcon());
            hashTable.Add("sex", kUserInfo.getPlatSex());
            hashTable.Add("ssid", kUserInfo.getReconnectToken());
            YZNetwork.sendNetworkCmd(Constant.COMM_GET_USER_DATA, hashTable);
        }
        else
        {
            YZWidget.getInstance().showToast(YZString.STR_LOGIN_VERSION_WAS_FORBIDDEN_LOGIN);
        }

    }

    private bool checkPhysicalMac()
    {
        bool bAllow = true;

        return bAllow;
    }


    private void getUserInfoTimeout()
    {
        string strText = YZString.STR_LOGIN_INITING_USER_INFO_ERROR;
        // Retry calls getUserInfo again, which sets a fresh 5-second timeout.
        YZWidget.getInstance().showConfirmWidget(strText, () =>
        {
            getUserInfo();
        }, YZString.STR_BUTTON_RETRY);
    }


    private void getUserInfoCallback(JsonData data)
    {
        // Any reply clears the timeout, and the payload itself is not read here.
        CancelInvoke("getUserInfoTimeout");

        setState(YZString.STR_LOGIN_ENTERING);
    }

    #endregion

    private void hideLoginWidget()
    {
        setState(string.Empty);

        YZTools.androidAndiosExecute(() =>
        {
           
        });
    }

    /// <summary>
    /// android  ios 文件下载失败事件
    /// </summary>
    private void downLoadFailed()
    {
        string strText = YZString.STR_LOGIN_UPDATE_FAILED;
        // Retry only resumes the download pool. Meanwhile executeUpdate keeps polling in its
        // progress loop.
        YZWidget.getInstance().showConfirmWidget(strText, () =>
        {
            DownloadPools.getInstance().resumePool();

        }, YZString.STR_BUTTON_RETRY);
    }


    private void setProgress(string strDescFormat, float fProgress)
    {
        // The format string receives the whole percent as {0}, rounded down, so 0.456 shows as 45.
        progress.value = fProgress;
        setState(string.Format(strDescFormat, Mathf.FloorToInt(fProgress * 100)));
    }

    private void Awake()
    {
        Application.targetFrameRate = 60;
        QualitySettings.SetQualityLevel(3, true);

        YZDebug.Enable = YZGame.bOutputLog;
        // Runs before OnEnable. The database callback fills domainList, which checkDomain needs
        // later.
        YZDatabase.init(onFinishInitDB);
        YZGlobal.instance.init();

        // Auto login is checked only after the database and globals have been initialised.
        YZSdkScript.checkAutoLogin();
    }

    private void onFinishInitDB()
    {
        // is_test is matched against '1' or '0' according to bUseTestServer, and order_id sets the
        // order in which domains are tried.
        string strSQL = "select domain from server_domain where is_test='" + (YZGame.bUseTestServer ? 1 : 0) + "' order by order_id ";
        YZDatabase.querySystemDB(strSQL, (sdr) =>
        {           
            // A null reader leaves domainList unchanged. Each call appends, so a second run adds
            // the domains again.
            while (sdr != null && sdr.Read())
            {
                domainList.Add(sdr.GetString(0));
            }

        });
    }

    private void startCheckDomain()
    {
        // The coroutine is started by name, so this string must match the method name; it can also
        // be stopped by that name.
        StartCoroutine("checkDomain");
    }

    private IEnumerator checkDomain()
    {
        // Cleared first so that SERVER_DOMAIN stays empty if no domain answers; executeUpdate
        // builds its download URLs from it.
        Constant.SERVER_DOMAIN = string.Empty;

        bool bOK = false;
        for (int i = 0; i < domainList.Count; i++)
        {
            string strDomain = domainList[i];

            string strURL = string.Format(YZGame.strJsonFormat, strDomain, YZGame.strJsonFile, YZTools.getMSTimeStamp());
            // Each domain gets 3500 ms. The loop polls every 0.25 s and stops waiting once the
            // clock passes nEndTime, so a slow host costs at most about 3.75 s before the next one
            // is tried.
            long nEndTime = YZTools.getMSTimeStamp() + 3500;
            WWW www = new WWW(YZTools.toHttp(strURL));

            bool bTimeOut = false;
            while (!www.isDone && !bTimeOut)
            {
                bTimeOut = YZTools.getMSTimeStamp() > nEndTime;

                if (!bTimeOut)
                {
                    yield return new WaitForSeconds(0.25f);
                }
            }
            

            // A timeout or any WWW error moves on to the next domain, and the request is disposed
            // in both cases.
            if (bTimeOut || !string.IsNullOrEmpty(www.error))
            {
                YZDebug.Log(strDomain + "-->域名不可用");
                YZDebug.Log(strURL);
                if (!bTimeOut)
                {
                    YZDebug.Log(www.error);

                    www.Dispose();
                }
                else
                {
                    YZDebug.Log("超时...");
                    www.Dispose();
                }
            }
            else
            {
                bOK = true;
                YZDebug.Log(strDomain + "-->域名可用");
                YZDebug.Log(www.text);

                // The first domain that answers is kept, and its response text goes to
                // checkDomainSuccess through kCheckDomainSuccess. Later domains are not tried.
                Constant.SERVER_DOMAIN = strDomain;

                YZEvent.pushEvent(YZGlobalEventTypes.kCheckDomainSuccess, www.text);
                www.Dispose();
                break;
            }
        }

        // This is also reached with an empty domainList, in which case no request is made at all.
        if (!bOK)
            YZEvent.pushEvent(YZGlobalEventTypes.kCheckDomainFailed);
    }


    void checkDomainFailed()
    {
        string strText = YZString.STR_LOGIN_DOMAIN_ERROR;
        // Retry restarts the whole probe from the first domain.
        YZWidget.getInstance().showConfirmWidget(strText, () =>
        {
            startCheckDomain();
        }, YZString.STR_BUTTON_RETRY, false);
    }

    void checkDomainSuccess(string strJson)
    {
        JsonData data = JsonMapper.ToObject(strJson);
        // Only state 1 goes on to the socket, and any other value goes to kServerBeenClosed.
        int state = YZTools.getData<int>(data, "state");

        if (state == 1)		//ok
        {
            //生产模式---->如果配置空，置为null链接内置IP
            Constant.SERVER_IPADDRESS = null;
              
            // The ipaddress field of the JSON becomes SERVER_IP before the socket restarts.
            Constant.SERVER_IP = YZTools.getData<string>(data, "ipaddress");
            startClientSocket();
        }
        else
        {
            // The message falls back to the maintenance text when the JSON has no msg.
            string strMsg = YZTools.getData<string>(data, "msg", YZString.STR_LOGIN_SERVER_MAINTENANCING);
            YZEvent.pushEvent(YZGlobalEventTypes.kServerBeenClosed, strMsg);
        }

    }

    private void startClientSocket()
    {
        YZDebug.Log("server state is OK ");
        setState(YZString.STR_LOGIN_CHECKING_SERVER);
        initClientSocket();
    }

    private void initClientSocket()
    {
        SocketClient client = SocketClient.GetInstance();
        // Stopping first lets a retry restart the single SocketClient instance. The result of the
        // connection arrives later in the kConnectClientSocketSuccess handler.
        client.stop();
        client.start();

    }



    private void serverBeenClosed(string strMsg)
    {
        setState(string.Empty);
        YZDebug.Log("server state is closed");
        // Retry goes back to domain checking, so a fresh JSON answer is fetched before any
        // reconnect.
        YZWidget.getInstance().showConfirmWidget(strMsg, () =>
        {
            startCheckDomain();
        }, YZString.STR_BUTTON_RETRY, false);
    }


    void connectClientSocketSuccess()
    {
        YZUserInfo kUserInfo = YZUserInfo.getInstance();
        // When the account is being switched, the file stages are skipped and the login buttons
        // are shown again.
        if (kUserInfo.isSwitchAccount())
        {
            YZEvent.pushEvent(YZGlobalEventTypes.kOpenLoginScene);
        }
        else
        {
            // The first stage still needed runs: extraction, then update, then bundle loading. The
            // choice compares kFileState with enum values, so it depends on the declaration order
            // of InitFileState, and a new component starts from the enum default.
            if (YZGame.bExtraceResource && kFileState < InitFileState.kExtractSuccess)
            {
                visibleProgress(true);
                extractLocalFile();
            }
            else if (YZGame.bUpdateResource && kFileState < InitFileState.kUpdateFileSuccess)
            {
                visibleProgress(true);
                updateLocalFile();
            }
            else
            {
                initYZBundle();
            }
        }
    }

    private void noNeedForceUpgrade()
    {
        // Domain checking begins only after this event.
        startCheckDomain();
    }


    #region	extractLocalFile

    private void extractLocalFile()
    {
        // Marks extraction as started, and the later stages set kFileState themselves.
        kFileState = InitFileState.kExtractStart;

        string strMd5File = YZTools.getRunPathFile(YZGame.MD5_FILE);
        bool bMd5FileExist = System.IO.File.Exists(strMd5File);

        string strBundlePath = YZTools.getRunPathFile("Bundle/");
        bool bBundleDirExist = System.IO.Directory.Exists(strBundlePath);

        string strResPath = YZTools.getRunPathFile("res/");
        bool bResDirExist = System.IO.Directory.Exists(strResPath);

        string strLuaPath = YZTools.getRunPathFile("Lua/");
        bool bLuaDirExist = System.IO.Directory.Exists(strLuaPath);

        // With the MD5 list and all three folders present, extraction is treated as done and only
        // the update runs.
        if (bMd5FileExist && bBundleDirExist && bResDirExist && bLuaDirExist)
        {
            updateLocalFile();
            return;
        }

        // Otherwise the MD5 list is removed and every folder is wiped and recreated empty, even
        // folders that existed, so extraction starts from nothing.
        if (bMd5FileExist)
        {
            System.IO.File.Delete(strMd5File);
        }

        if (bBundleDirExist)
        {
            System.IO.Directory.Delete(strBundlePath, true);
        }
        System.IO.Directory.CreateDirectory(strBundlePath);



        if (bResDirExist)
        {
            System.IO.Directory.Delete(strResPath, true);
        }
        System.IO.Directory.CreateDirectory(strResPath);



        if (bLuaDirExist)
        {
            System.IO.Directory.Delete(strLuaPath, true);
        }
        System.IO.Directory.CreateDirectory(strLuaPath);

        // Started by name, the same as checkDomain.
        StartCoroutine("executeExtract");
    }

    private IEnumerator executeExtract()
    {
        // The MD5 list is copied first, and its lines drive the rest of the extraction.
        string strRelative = YZGame.MD5_FILE;

        string strSrc = YZTools.getDataPathFile(strRelative);
        string strDest = YZTools.getRunPathFile(strRelative);

        yield return new WaitForEndOfFrame();
        YZDebug.Log("extract file:--->" + strDest);
        bool bOK = YZTools.copyFile(strSrc, strDest);
        setState(YZString.STR_LOGIN_EXTRACTING);

        // If the list cannot be copied, extraction is skipped and the update stage starts with the
        // emptied folders.
        if (!bOK)
        {
            updateLocalFile();
        }
        else
        {
            setState(YZString.STR_LOGIN_UNZIPING);

            string[] files = System.IO.File.ReadAllLines(strDest);
            string strDescFormat = YZString.STR_LOGIN_UNZIPING;

            for (int i = 0; i < files.Length; i++)
            {
                // Each line is split on '|', and only the first field, the relative path, is used
                // here.
                string[] line = files[i].Split('|');
                strSrc = YZTools.getDataPathFile(line[0]);
                strDest = YZTools.getRunPathFile(line[0]);

                // Entries whose path resolves outside the run folder, for example through .., are
                // skipped.
                if (!isInsideRunPath(strDest))
                {
                    YZDebug.Log("skip file:--->" + line[0]);
                    continue;
                }


                string strDir = System.IO.Path.GetDirectoryName(strDest);
                if (!System.IO.Directory.Exists(strDir))
                {
                    System.IO.Directory.CreateDirectory(strDir);
                    YZDebug.Log("create directory:--->" + strDir);
                }

                // Progress is the share of lines started: entry 25 of 100 reports 0.25, so this
                // loop never sends 1.0.
                YZEvent.pushEvent<string, float>(YZGlobalEventTypes.kSetProgress, strDescFormat, (float)i / files.Length);
                // A 0.1 s pause per entry lets the progress bar redraw, so 100 entries take at
                // least 10 s.
                yield return new WaitForSeconds(0.1f);

                // The packaged copy never overwrites the user database.
                if (line[0] != YZGame.USER_DB)
                {
                    YZDebug.Log("extract file:--->" + strDest);
                    if (System.IO.File.Exists(strDest))
                    {
                        // The old file is removed before the source is read, so a failed read
                        // below leaves no file at strDest.
                        System.IO.File.Delete(strDest);
                    }

                    WWW www = new WWW(strSrc);
                    while (!www.isDone)
                    {
                        yield return new WaitForSeconds(0.1f);
                    }

                    // A file that cannot be read is not written over the destination.
                    if (string.IsNullOrEmpty(www.error))
                    {
                        System.IO.File.WriteAllBytes(strDest, www.bytes);
                    }

                    www.Dispose();
                }
            }

            // Extraction always hands over to the update stage.
            updateLocalFile();
        }

        yield return 1;
    }

    private static bool isInsideRunPath(string strPath)
    {
        // The trailing separator is normalised to exactly one, so a base of /app/run accepts
        // /app/run/x but not /app/runner/x. GetFullPath resolves .. first, and the ordinal
        // comparison is case-sensitive.
        string strBase = System.IO.Path.GetFullPath(YZTools.getRunPathFile(string.Empty)).TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;
        string strFull = System.IO.Path.GetFullPath(strPath);
        return strFull.StartsWith(strBase, StringComparison.Ordinal);
    }

    private string getIgnoreExt()
    {
        return string.Empty;
    }
    #endregion

    private void updateLocalFile()
    {
        // Each platform branch either runs executeUpdate or goes straight to bundle loading, and
        // the iOS branch also needs isAllFunctionOpen before it updates.
        kFileState = InitFileState.kUpdateFileStart;

        YZTools.pcExecute(() =>
        {
            if (YZGame.bUpdateResource)
                StartCoroutine("executeUpdate");
            else
                initYZBundle();
        });

        YZTools.androidExecute(() =>
        {
            if (YZGame.bUpdateResource)
                StartCoroutine("executeUpdate");
            else
                initYZBundle();
        });

        YZTools.iosExecute(() =>
        {
            if (YZUserInfo.getInstance().isAllFunctionOpen() && YZGame.bUpdateResource)
                StartCoroutine("executeUpdate");
            else
                initYZBundle();
        });

    }

    private IEnumerator executeUpdate()
    {
        setState(YZString.STR_LOGIN_CHECKING);
        string strRelative = YZGame.MD5_FILE;
        string strDest = YZTools.getRunPathFile(strRelative);
        // The list is downloaded first, over the local copy, and its lines then decide which other
        // files to fetch.
        string strUrl = YZTools.getUpdateFileUrl(Constant.SERVER_DOMAIN, strRelative);

        // This value is the key for the list download, and the loop below waits until
        // isDownloadFinished reports that key.
        string strMD5String = YZTools.md5(strDest);
        DownloadPools pools = DownloadPools.getInstance();
        pools.clearPoolData();
        pools.startPool();
        yield return new WaitForSeconds(0.2f);
        pools.addTask(new DownloadTask(strUrl, strDest, strMD5String));
        while (!pools.isDownloadFinished(strMD5String))
        {
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.5f);
        pools.clearPoolData();

        string strFileMD5 = string.Empty;

        // Each line holds a relative path and its expected MD5, separated by '|'.
        string[] files = System.IO.File.ReadAllLines(strDest);
        string strDescFormat = YZString.STR_LOGIN_UPDATE_PROGRESS;
        int nSkipped = 0;


        for (int i = 0; i < files.Length; i++)
        {
            string[] line = files[i].Split('|');
            strRelative = line[0];
            strDest = YZTools.getRunPathFile(strRelative);
            strUrl = YZTools.getUpdateFileUrl(Constant.SERVER_DOMAIN, strRelative);
            strMD5String = line[1];

            // Skipped entries are counted so that the finished total can still reach files.Length.
            if (!isInsideRunPath(strDest))
            {
                YZDebug.Log("skip file:--->" + strRelative);
                nSkipped++;
                continue;
            }

            // Missing files are always queued.
            if (!System.IO.File.Exists(strDest))
            {
                pools.addTask(new DownloadTask(strUrl, strDest, strMD5String));
            }
            else
            {
                strFileMD5 = YZTools.md5file(strDest);
                bool bNeedDown = true;
                if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    if (!YZGame.bUpdateResource)
                    {
                        pools.addToFinished(strFileMD5);
                        bNeedDown = false;
                    }
                }

                // A matching hash marks the file finished instead of downloading it, and so does
                // the user database whatever its hash. A file is queued only if no rule cleared
                // bNeedDown.
                if (strFileMD5 == strMD5String)
                {
                    pools.addToFinished(strFileMD5);
                    bNeedDown = false;
                }

                if (strRelative == YZGame.USER_DB)
                {
                    pools.addToFinished(strFileMD5);
                    bNeedDown = false;
                }

                if (bNeedDown)
                {
                    pools.addTask(new DownloadTask(strUrl, strDest, strMD5String));
                }
            }
        }

        // Progress is finished plus skipped over the line count, so 150 finished and 3 skipped out
        // of 200 reports 0.765. The exit check uses the value just pushed, so 1.0 is shown for one
        // 0.1 s wait before the pool exits. An empty list skips this loop.
        while (files.Length > 0)
        {
            int nFinished = pools.getFinishedCount() + nSkipped;
            YZEvent.pushEvent<string, float>(YZGlobalEventTypes.kSetProgress, strDescFormat, (float)nFinished / files.Length);
            yield return new WaitForSeconds(0.1f);
            if (nFinished >= files.Length)
            {
                pools.exitPool();
                break;
            }
        }

        // Bundle loading follows once every entry is finished or skipped.
        initYZBundle();

        yield return 1;
    }


    private void initYZBundle()
    {
        // Each call starts the Lua manager and adds another YZLuaBehaviour to this object.
        kFileState = InitFileState.kBundleStart;
        YZLuaManager.startLuaManager();
        gameObject.AddComponent<YZLuaBehaviour>();

        StartCoroutine("initCommonBundle");
    }

    private IEnumerator initCommonBundle()
    {
        if (YZGame.bUseBundle)
        {
            string strCommonBundle = YZTools.getBundlePath("common");
            if (!string.IsNullOrEmpty(strCommonBundle))
            {
                string strPath = string.Format("file:///" + strCommonBundle);
                WWW www = new WWW(strPath);
                while (!www.isDone)
                {
                    yield return new WaitForSeconds(0.1f);
                }

                // A missing or unreadable bundle is passed over. kOpenLoginScene is pushed either
                // way, just as when bundles are off.
                if (www.assetBundle != null)
                {
                    www.assetBundle.LoadAll();
                }
                www.Dispose();
            }
        }

        YZEvent.pushEvent(YZGlobalEventTypes.kOpenLoginScene);
    }


}
