/*
 * Static helpers and extension methods for a Unity client that uses NGUI and a Lua bridge. They
 * cover Indian-style number formatting in lakhs and crores, paths for packaged, hot-update and
 * download files, file copying and MD5 hashing, typed reads from LitJson data, tip states kept in
 * a user SQLite database, timestamps, and lookup and event binding for UI nodes. The path helpers
 * build on getRunPath, which creates its folder whenever it is missing, and getUpdateFileUrl
 * combines getOSPath with getMSTimeStamp. The getData overloads parse a node's string form and
 * fall back to a default, and showErrorTips and getUserPoker read through them. Most UI helpers
 * route through findChildTransform, where an empty path means the root itself, so the GameObject
 * overloads act on the object's own components; the UI helpers do nothing or return null when
 * their target is null.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.Data.Sqlite;
using LitJson;
using LuaInterface;

/// <summary>
/// @class YZTools
/// @brief 工具类
/// </summary>
public static class YZTools {
    /// <summary>
    /// Used only by getMSTimeStamp, so timestamp computations from several threads run one at a
    /// time. Every timestamp, ID and URL suffix in this class passes through that lock.
    /// </summary>
    private static System.Object lockTimestamp = new System.Object();

    public static void showErrorTips(JsonData data) {
        // Reads "msg" through getData, so a null payload, a missing key or a JSON null all give an
        // empty string, and no toast appears.
        string msg = getData<string>(data, "msg", string.Empty);
        if (!string.IsNullOrEmpty(msg)) {
            YZWidget.getInstance().showToast(msg);
        }
    }

    /////////////////////////////////////////////数字格式/////////////////////////////////////////////
    /// <summary>
    /// 获取bundle包的路径
    /// </summary>
    public static string getBundlePath(string strBundle) {
        // Bundles are looked up only under the hot-update folder, as "<run
        // path>/Bundle/<name>.assetbundle". A missing file is logged and turned into an empty
        // string, so callers must test for empty rather than catch an exception.
        string strPath = string.Format("{0}/Bundle/{1}.assetbundle", getRunPath(), strBundle);
        if (!File.Exists(strPath)) {
            YZDebug.Log("bundle error:--->" + strPath);
            return string.Empty;
        }
        return strPath;
    }

    /// <summary>
    /// 转化为印度数字
    /// </summary>
    public static string toLocalUnit(this long nValue) {
        // Values of ten million and up, or below minus ten million, become crores; values of one
        // hundred thousand and up become lakhs; smaller values stay plain. Each is first printed
        // with two decimals. Example: 12345678 gives 1.2345678, then "1.23", then "1.23Cr";
        // 1234567 gives "12.35Lac"; 12345 gives "12345.00", which splitString cuts into "12" and
        // "345.00", joined as "12,345.00".
        string strUnit = string.Empty;
        string strText = string.Empty;
        if (nValue >= 10000000 || nValue < -10000000) {
            strUnit = "Cr";
            float fValue = nValue * 1.0f / 10000000;
            strText = string.Format("{0:F2}", fValue);
        } else if (nValue >= 100000 || nValue < -100000) {
            strUnit = "Lac";
            float fValue = nValue * 1.0f / 100000;
            strText = string.Format("{0:F2}", fValue);
        } else {
            float fValue = nValue * 1.0f;
            strText = string.Format("{0:F2}", fValue);
        }
        // The first width of 6 covers three integer digits, the point and the two decimals, so
        // grouping starts at the thousands; the later widths make pairs in the Indian style.
        string[] strArr = splitString(strText, new int[] { 6, 2, 2, 2, 2, 2 });
        strText = string.Join(",", strArr);
        // Only a literal ".00" is stripped, so "12,345.00" becomes "12,345" while "1.50Cr" keeps
        // its trailing zero.
        strText = strText.Replace(".00", string.Empty);
        return string.Format("{0}{1}", strText, strUnit);
    }

    /// <summary>
    /// 字符串分割
    /// </summary>
    private static string[] splitString(string strValue, int[] nSplitLen) {
        // Cuts the string from its right end, with each entry of nSplitLen giving the width of the
        // next group. The loop stops at the first remainder short enough to stand whole. Pieces
        // are collected right to left and reversed at the end. Example with {3,2,2,...}: "1234567"
        // yields "567", then "34", then "12" fits whole, giving ["12","34","567"].
        List<string> lstValue = new List<string>();
        string str2Add = string.Empty;
        for (int i = 0; i < nSplitLen.Length; ++i) {
            int nLen = nSplitLen[i];
            // A leading minus sign stays with its digits, so -500 gives "-500", not "-,500".
            if (strValue.TrimStart('-').Length <= nLen) {
                lstValue.Add(strValue);
                break;
            } else {
                str2Add = strValue.Substring(strValue.Length - nLen, nLen);
                strValue = strValue.Substring(0, strValue.Length - nLen);
                lstValue.Add(str2Add);
            }
        }
        lstValue.Reverse();
        return lstValue.ToArray();
    }

    /// <summary>
    /// 转化为印度数字
    /// </summary>
    public static string toLocalString(this long nValue, int nLen) {
        // When nLen is above zero, the "D" format pads with leading zeros to that many digits, so
        // 42 with nLen 5 becomes "00042" and then "00,042". When nLen is zero or less there is no
        // padding, and 1234567 becomes "12,34,567".
        string strFormat = "{0:D}";
        if (nLen > 0) {
            strFormat = "{0:D" + nLen + "}";
        }
        string strText = string.Format(strFormat, nValue);
        string[] strArr = splitString(strText, new int[] { 3, 2, 2, 2, 2, 2 });
        strText = string.Join(",", strArr);
        return strText;
    }

    /// <summary>
    /// http地址
    /// </summary>
    public static string toHttp(this string strHttps) {
        // Every "https:" in the string is replaced, not just a leading scheme.
        return strHttps.Replace("https:", "http:");
    }

    /// <summary>
    /// 获取安装包路径
    /// </summary>
    public static string getDataPath() {
        string strAbsolute = string.Empty;
        strAbsolute = "jar:file://" + Application.dataPath + "!/assets";
        strAbsolute = strAbsolute.Replace("\\", "/");
        return strAbsolute;
    }
    /// <summary>
    /// 获取数据文件夹（热更）
    /// </summary>
    /// <returns></returns>
    public static string getRunPath() {
        string strAbsolute = string.Empty;
        // This is the hot-update root under persistentDataPath. The directory is created on
        // demand, so getBundlePath and getRunPathFile may create it as a side effect. Backslashes
        // become forward slashes, and no trailing slash is added.
        strAbsolute = Application.persistentDataPath + "/assets";
        DirectoryInfo dirInfo = new DirectoryInfo(strAbsolute);
        if (!dirInfo.Exists) {
            dirInfo.Create();
        }
        strAbsolute = strAbsolute.Replace("\\", "/");
        return strAbsolute;
    }

    /// <summary>
    /// 获取安装包资源文件
    /// </summary>
    public static string getDataPathFile(string strRelativePath) {
        string strFullFile = getDataPath();
        // Joins with a single "/", so strRelativePath should not start with a slash. The result is
        // a jar URL, like getDataPath.
        return string.Format("{0}/{1}", strFullFile, strRelativePath);
    }

    /// <summary>
    /// 获取热更资源文件
    /// </summary>
    public static string getRunPathFile(string strRelativePath) {
        string strFullFile = getRunPath();
        // Same join as getDataPathFile, but rooted at the writable folder, which is created if
        // missing.
        return string.Format("{0}/{1}", strFullFile, strRelativePath);
    }

    /// <summary>
    /// 获取相对路径
    /// </summary>
    public static string getRelativePath(string strFullPath) {
        // Only turns backslashes into forward slashes. No prefix is removed, so the result is
        // still as absolute as the input.
        strFullPath = strFullPath.Replace("\\", "/");
        return strFullPath;
    }

    /// <summary>
    /// 获取更新文件地址
    /// </summary>
    [NoToLua]
    public static string getUpdateFileUrl(string strDomain, string strRelative) {
        // Paths starting with "res/" and the system database name are used unchanged. Every other
        // path gets getOSPath's folder in front, so "ui/main" becomes "Android/ui/main". The
        // domain, the adjusted path and the current millisecond timestamp go to
        // YZGame.RESOURCE_URL as format arguments 0, 1 and 2.
        if (strRelative.StartsWith("res/") || strRelative == YZGame.SYSTEM_DB) {
        } else {
            strRelative = string.Format("{0}/{1}", getOSPath(), strRelative);
        }
        return string.Format(YZGame.RESOURCE_URL, strDomain, strRelative, getMSTimeStamp());
    }

    /// <summary>
    /// 获取下载路径
    /// </summary>
    public static string getDownloadPath() {
        string strDir = string.Empty;
        // pcExecute and iosExecute never run their actions, so only the androidExecute assignment
        // takes effect. The result is persistentDataPath + "/Resources/download/". It ends with a
        // slash, unlike getRunPath, and the folder is created if missing.
        pcExecute(
            () => {
                strDir = Application.dataPath + "/Resources/download/";
            }
        );
        iosExecute(
            () => {
                strDir = Application.persistentDataPath + "/Resources/download/";
            }
        );
        androidExecute(
            () => {
                strDir = Application.persistentDataPath + "/Resources/download/";
            }
        );
        DirectoryInfo diInfo = new DirectoryInfo(strDir);
        if (!diInfo.Exists) {
            diInfo.Create();
        }
        return strDir;
    }

    /// <summary>
    /// 清除下载目录
    /// </summary>
    public static void clearDownloadPath() {
        try {
            // Deletes only files directly inside the download folder; subfolders and their
            // contents stay. Any IO error is logged and swallowed, files already deleted stay
            // deleted, and the caller gets no result.
            string strDir = YZTools.getDownloadPath();
            DirectoryInfo diInfo = new DirectoryInfo(strDir);
            if (!diInfo.Exists) {
                diInfo.Create();
            }
            FileInfo[] arrFiles = diInfo.GetFiles();
            foreach (FileInfo fiTarget in arrFiles) {
                fiTarget.Delete();
            }
        } catch (System.Exception ex) {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// 获取操作系统路径
    /// </summary>
    [NoToLua]
    private static string getOSPath() {
        // Always returns "Android", whatever platform is running; getUpdateFileUrl puts it in
        // front of every path that does not start with "res/".
        return "Android";
    }

    /// <summary>
    /// 获取文件长度
    /// </summary>
    [NoToLua]
    public static long getFileLength(string strFilePath) {
        // Returns 0 both for an empty file and for any failure, such as a missing path
        // (FileInfo.Length throws in that case). A result of 0 therefore does not prove the file
        // exists.
        long nLength = 0;
        try {
            FileInfo fi = new FileInfo(strFilePath);
            nLength = fi.Length;
        } catch (System.Exception ex) {
            YZDebug.Log(ex.ToString());
        }
        return nLength;
    }

    /// <summary>
    /// Copies the file.
    /// </summary>
    /// <returns><c>true</c>, if file was copyed, <c>false</c> otherwise.</returns>
    /// <param name="strSrc">String file.</param>
    /// <param name="strTarget">String target.</param>
    public static bool copyFile(string strSrc, string strTarget) {
        bool bResult = true;
        try {
            // The old target is deleted before the read starts. If the read then fails or throws,
            // no file remains at strTarget at all.
            if (File.Exists(strTarget)) {
                File.Delete(strTarget);
            }
            // WWW lets strSrc be a URL such as getDataPath's jar address. The empty loop blocks
            // the calling thread until the load finishes.
            WWW www = new WWW(strSrc);
            while (!www.isDone) { }
            // A failed read writes nothing and reports false.
            if (string.IsNullOrEmpty(www.error)) {
                File.WriteAllBytes(strTarget, www.bytes);
            } else {
                bResult = false;
            }
            www.Dispose();
        } catch (System.Exception ex) {
            YZDebug.Log(ex.ToString());
            bResult = false;
        }
        return bResult;
    }

    /// <summary>
    /// 转化为Json
    /// </summary>
    public static string mapToJson(this Hashtable data) {
        // A null or empty table gives an empty string rather than "{}". A table holding "score" →
        // 10 gives {"score":"10"}, and a null value is written as "". Pair order follows Hashtable
        // enumeration, which does not guarantee insertion order.
        if (data == null || data.Count <= 0) {
            return string.Empty;
        }
        StringBuilder sb = new StringBuilder("{");
        foreach (DictionaryEntry de in data) {
            string strKey = de.Key.ToString();
            object oValue = de.Value;
            // Every value is written as a JSON string, numbers included, with backslashes, double
            // quotes and control characters escaped. The trailing comma left by the last pair is
            // removed after the loop.
            sb.Append("\"" + strKey + "\":\"" + filterChar(oValue + string.Empty) + "\",");
        }
        sb.Remove(sb.Length - 1, 1);
        sb.Append("}");
        return sb.ToString();
    }
    /// <summary>
    /// 过滤字符: backslashes and double quotes are escaped, and control characters become \u
    /// escapes, so the value can stand inside a JSON string.
    /// </summary>
    internal static string filterChar(string value) {
        value = Regex.Replace(value.Replace("\\", "\\\\"), "[\\x00-\\x1f]", (m) => "\\u" + ((int)m.Value[0]).ToString("x4"));
        return value.Replace("\"", "\\\"");
    }

    /// <summary>
    /// 获取Json值
    /// </summary>
    [NoToLua]
    public static T getData<T>(this JsonData data, string key, T defValue) {
        // A null payload, an empty key, a missing key or a JSON null each return defValue without
        // logging.
        if (data == null || string.IsNullOrEmpty(key) || !data.ContainsKey(key) || data[key] == null) {
            return defValue;
        }
        // Every value is converted through its string form, so a JSON string "5" and a JSON number
        // 5 both read as int 5. Only int, long, float, string, JsonData and bool are handled, and
        // JsonData returns the node itself rather than its text. A parse failure, such as "abc"
        // read as int, is logged and gives defValue.
        string strValue = data[key].ToString();
        System.Type kType = typeof(T);
        object oValue = null;
        try {
            if (kType == typeof(int)) {
                oValue = int.Parse(strValue);
            } else if (kType == typeof(long)) {
                oValue = long.Parse(strValue);
            } else if (kType == typeof(float)) {
                oValue = float.Parse(strValue);
            } else if (kType == typeof(string)) {
                oValue = strValue;
            } else if (kType == typeof(JsonData)) {
                oValue = data[key];
            } else if (kType == typeof(bool)) {
                oValue = bool.Parse(strValue);
            }
        } catch (System.Exception ex) {
            YZDebug.Log(ex.ToString());
            oValue = defValue;
        }
        return (T)oValue;
    }

    [NoToLua]
    public static T getData<T>(this JsonData jsonData, string key) {
        // default(T) is 0, false or null, so with this shorthand a missing key cannot be told
        // apart from a stored zero or false.
        return getData<T>(jsonData, key, default(T));
    }

    [NoToLua]
    public static T getData<T>(this JsonData data, int nIdx, T defValue) {
        // The array counterpart of the keyed version. An index at or past Count, a null payload or
        // a null element returns defValue; conversion and failure handling are the same.
        if (data == null || nIdx >= data.Count || data[nIdx] == null) {
            return defValue;
        }
        string strValue = data[nIdx].ToString();
        System.Type kType = typeof(T);
        object oValue = null;
        try {
            if (kType == typeof(int)) {
                oValue = int.Parse(strValue);
            } else if (kType == typeof(long)) {
                oValue = long.Parse(strValue);
            } else if (kType == typeof(float)) {
                oValue = float.Parse(strValue);
            } else if (kType == typeof(string)) {
                oValue = strValue;
            } else if (kType == typeof(JsonData)) {
                oValue = data[nIdx];
            } else if (kType == typeof(bool)) {
                oValue = bool.Parse(strValue);
            }
        } catch (System.Exception ex) {
            YZDebug.Log(ex.ToString());
            oValue = defValue;
        }
        return (T)oValue;
    }

    [NoToLua]
    public static T getData<T>(this JsonData jsonData, int nIdx) {
        // Falls back to default(T), like the keyed shorthand; getUserPoker reads every card
        // through this overload.
        return getData<T>(jsonData, nIdx, default(T));
    }

    /// <summary>
    /// MD5
    /// </summary>
    public static string md5(string strSource) {
        // Hashes the UTF-8 bytes and writes each of the 16 bytes as two lowercase hex digits,
        // padding single digits (0x0a gives "a", then "0a"). The result has 32 characters and
        // matches md5file's format for the same bytes.
        MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
        byte[] bytesStr = Encoding.UTF8.GetBytes(strSource);
        byte[] buffer = md5CSP.ComputeHash(bytesStr, 0, bytesStr.Length);
        md5CSP.Clear();

        string md5 = string.Empty;
        for (int i = 0; i < buffer.Length; ++i) {
            md5 += System.Convert.ToString(buffer[i], 16).PadLeft(2, '0');
        }
        md5 = md5.PadLeft(32, '0');
        return md5;
    }

    /// <summary>
    /// 文件MD5
    /// </summary>
    /// <param name="strFilePath"></param> 
    /// <returns></returns> 
    public static string md5file(string strFilePath) {
        try {
            // FileMode.Open makes a missing file throw, which is logged and turned into an empty
            // string. An empty result therefore means no hash could be computed.
            FileStream fsFile = new FileStream(strFilePath, FileMode.Open);
            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            byte[] bytesMD5 = md5.ComputeHash(fsFile);
            fsFile.Close();
            StringBuilder strMD5 = new StringBuilder();
            for (int i = 0; i < bytesMD5.Length; ++i) {
                strMD5.Append(bytesMD5[i].ToString("x2"));
            }
            return strMD5.ToString();
        } catch (System.Exception ex) {
            YZDebug.Log(ex.Message);
        }

        return string.Empty;
    }

    /// <summary>
    /// 添加标签
    /// </summary>
    public static GameObject addNewTips(this GameObject go, int nEventID, CheckFun checkFun, NewTipsType kType) {
        // A null object is returned unchanged. Otherwise an existing YZNewTips is reused instead
        // of adding a second one, and the object is returned so calls can be chained.
        if (go == null) {
            return go;
        }
        YZNewTips newTips = go.GetComponent<YZNewTips>();
        if (newTips == null) {
            newTips = go.AddComponent<YZNewTips>();
        }
        newTips.setDelegate(nEventID, checkFun, kType);
        return go;
    }

    /// <summary>
    /// SQL字符串转义
    /// </summary>
    private static string escapeSql(object oValue) {
        // Doubles every single quote so the value stays inside a quoted SQL literal, so a'b
        // becomes a''b. A null value becomes an empty string through the concatenation.
        return (oValue + string.Empty).Replace("'", "''");
    }

    /// <summary>
    /// 设置标签状态
    /// </summary>
    public static void setNewTipsSate(int nTipsID, int nTipsState) {
        // SQLite's "insert or replace" overwrites any row that clashes with a unique constraint on
        // the table. The event is pushed only after the write, so handlers that call
        // getNewTipsState read the new state.
        string strTipsSql = string.Format("insert or replace into new_state(uid,event_id,state) values('{0}','{1}','{2}')", escapeSql(YZUserInfo.getInstance().getUID()), nTipsID, nTipsState);
        YZDatabase.queryUserDB(strTipsSql, null);
        checkNewTips(nTipsID);
    }

    /// <summary>
    /// 检测标签
    /// </summary>
    public static void checkNewTips(int nTipsID) {
        // Raises the tip ID as an event through YZEvent; setNewTipsSate calls it after each write.
        YZEvent.pushEvent(nTipsID);
    }

    /// <summary>
    /// 获取标签状态
    /// </summary>
    public static long getNewTipsState(int nTipsID) {
        // queryUserDB must run the callback before it returns, because nState is read right after
        // the call. With no matching row, or a null reader, the state stays 0.
        string strTipsSql = string.Format("select state from new_state where uid='{0}' and event_id='{1}'", escapeSql(YZUserInfo.getInstance().getUID()), nTipsID);
        long nState = 0;
        YZDatabase.queryUserDB(strTipsSql, (sdr) => {
            if (sdr != null && sdr.Read()) {
                nState = sdr.GetInt64(0);
            }
        });
        return nState;
    }

    /// <summary>
    /// pc执行
    /// </summary>
    /// <param name="action"></param>
    public static void pcExecute(System.Action action) {}

    /// <summary>
    /// android执行
    /// </summary>
    /// <param name="action"></param>
    public static void androidExecute(System.Action action) {
        // Runs the action immediately when it is not null. pcExecute and iosExecute never run
        // theirs, which is why getDownloadPath ends up with the persistent folder.
        if (action != null) {
            action();
        }
    }
    /// <summary>
    /// ios执行
    /// </summary>
    /// <param name="action"></param>
    public static void iosExecute(System.Action action) {}
    /// <summary>
    /// ios && android执行
    /// </summary>
    /// <param name="action"></param>
    public static void androidAndiosExecute(System.Action action) {
        // Behaves like androidExecute: the action runs whenever it is not null.
        if (action != null) {
            action();
        }
    }

    /// <summary>
    /// 是否在编辑器下运行
    /// </summary>
    /// <returns></returns>
    public static bool isEditor() {
        // Always false, so code gated on it takes the device path even when running inside the
        // editor.
        return false;
    }

    /////////////////////////////////////////////扑克处理/////////////////////////////////////////////
    /// <summary>
    /// 解析扑克牌
    /// </summary>
    public static int[] parserMaxCard(string strMaxCards) {
        // Null or empty input yields three -1 entries. Otherwise the string needs at least three
        // comma-separated integers, and only the first three are read, so "12,7,40,3" gives
        // {12,7,40}. Fewer fields, or a field that is not an integer, makes the call throw.
        int[] arrMaxCards = new int[] { -1, -1, -1 };
        if (string.IsNullOrEmpty(strMaxCards)) {
            return arrMaxCards;
        }
        string[] arrCards = strMaxCards.Split(',');
        for (int i = 0; i < 3; ++i) {
            arrMaxCards[i] = System.Convert.ToInt32(arrCards[i]);
        }
        return arrMaxCards;
    }

    /// <summary>
    /// 返回用户扑克牌
    /// </summary>
    public static int[] getUserPoker(JsonData cards) {
        // Each element is read with getData<int>, so an element that cannot be parsed becomes 0
        // instead of failing the whole list.
        List<int> lstPoker = new List<int>();
        for (int i = 0; i < cards.Count; ++i) {
            lstPoker.Add(cards.getData<int>(i));
        }
        return lstPoker.ToArray();
    }

    /////////////////////////////////////////////时间处理/////////////////////////////////////////////
    /// <summary>
    /// 获取时间戳
    /// </summary>
    public static long GetTimeStamp() {
        // Integer division truncates, so 1999 ms since the epoch gives 1 second.
        return getMSTimeStamp() / 1000;
    }

    /// <summary>
    /// 添加时间戳后缀
    /// </summary>
    public static string addTimeStamp(this string strUrl) {
        // Appends with "?", so strUrl must not already carry a query string. For example, "a.png"
        // becomes "a.png?t=" followed by the current milliseconds.
        return string.Format("{0}?t={1}", strUrl, getMSTimeStamp());
    }

    /// <summary>
    /// 获取唯一id
    /// </summary>
    public static long getUniqueID() {
        return getMSTimeStamp();
    }

    /// <summary>
    /// 获取毫秒时间戳
    /// </summary>
    public static long getMSTimeStamp() {
        lock (lockTimestamp) {
            // The epoch is converted to local time so both ends of the subtraction are local. The
            // difference is then the milliseconds elapsed since the Unix epoch, and the cast
            // truncates it to a whole number.
            System.DateTime 
                dtStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)),
                dtEnd = System.DateTime.Now;
            System.TimeSpan tsValue = dtEnd - dtStart;
            return (long)tsValue.TotalMilliseconds;
        }
    }

    /// <summary>
    /// 获取当前时间
    /// </summary>
    public static string getCurrTime() {
        System.DateTime dt = System.DateTime.Now;
        // Produces a two-digit 24-hour clock from local time: 9:05 in the morning gives "09:05",
        // and 21:30 gives "21:30".
        string strTime = string.Format("{0:D2}:{1:D2}", dt.Hour, dt.Minute);
        return strTime;
    }

    /// <summary>
    /// 获取今天
    /// </summary>
    /// <returns></returns>
    public static string getToday() {
        System.DateTime dt = System.DateTime.Now;
        // Produces the local date as year-month-day with zero padding, so a single-digit month or
        // day gets a leading zero.
        string strTime = string.Format("{0:D4}-{1:D2}-{2:D2}", dt.Year, dt.Month, dt.Day);
        return strTime;
    }

    /////////////////////////////////////////////以下为UI部分/////////////////////////////////////////////
    /// <summary>
    /// 查找子节点
    /// </summary>
    public static LuaTable findChildLuaObject(this Transform tfRoot, string strPath) {
        // Returns null when the root is null, the path finds nothing, or the node found has no
        // YZLuaBehaviour. Otherwise returns the Lua table that behaviour exposes.
        if (tfRoot == null) {
            return null;
        }
        YZLuaBehaviour luaBehaviour = findComponent<YZLuaBehaviour>(tfRoot, strPath);
        if (luaBehaviour != null) {
            return luaBehaviour.getLuaObject();
        }
        return null;
    }

    /// <summary>
    /// 查找子节点
    /// </summary>
    public static Transform findChildTransform(this Transform tfRoot, string strPath) {
        if (tfRoot == null) {
            return null;
        }
        // A null or empty path means the root itself. This lets the GameObject overloads further
        // down pass string.Empty to act on a component of the object they were given.
        if (string.IsNullOrEmpty(strPath)) {
            return tfRoot;
        }
        // Unity resolves the path relative to tfRoot, accepting nested names separated by "/"; a
        // miss returns null.
        return tfRoot.FindChild(strPath);
    }

    public static Transform findChildTransform(this GameObject goRoot, string strPath) {
        // Null-safe bridge from a GameObject to the Transform overload.
        if (goRoot == null) {
            return null;
        }
        return findChildTransform(goRoot.transform, strPath);
    }

    public static GameObject findChildGameObject(this Transform tfRoot, string strPath) {
        // Returns null when nothing is found at the path.
        Transform tfChild = findChildTransform(tfRoot, strPath);
        if (tfChild != null) {
            return tfChild.gameObject;
        }
        return null;
    }

    public static GameObject findChildGameObject(this GameObject goRoot, string strPath) {
        Transform tfChild = findChildTransform(goRoot, strPath);
        if (tfChild != null) {
            return tfChild.gameObject;
        }
        return null;
    }

    public static UILabel findChildUILabel(this Transform tfRoot, string strPath) {
        // Every findChildUI... and findChildTween... wrapper below routes through findComponent.
        // Each returns null when the root is null, nothing is at the path, or the node lacks that
        // component.
        return findComponent<UILabel>(tfRoot, strPath);
    }

    public static UILabel findChildUILabel(this GameObject goRoot, string strPath) {
        return findComponent<UILabel>(goRoot, strPath);
    }

    public static UISprite findChildUISprite(this Transform tfRoot, string strPath) {
        return findComponent<UISprite>(tfRoot, strPath);
    }

    public static UISprite findChildUISprite(this GameObject goRoot, string strPath) {
        return findComponent<UISprite>(goRoot, strPath);
    }

    public static UITexture findChildUITexture(this Transform tfRoot, string strPath) {
        return findComponent<UITexture>(tfRoot, strPath);
    }

    public static UITexture findChildUITexture(this GameObject goRoot, string strPath) {
        return findComponent<UITexture>(goRoot, strPath);
    }

    public static UIButton findChildUIButton(this Transform tfRoot, string strPath) {
        return findComponent<UIButton>(tfRoot, strPath);
    }

    public static UIButton findChildUIButton(this GameObject goRoot, string strPath) {
        return findComponent<UIButton>(goRoot, strPath);
    }

    public static UIWidget findChildUIWidget(this Transform tfRoot, string strPath) {
        return findComponent<UIWidget>(tfRoot, strPath);
    }

    public static UIWidget findChildUIWidget(this GameObject goRoot, string strPath) {
        return findComponent<UIWidget>(goRoot, strPath);
    }

    public static UIPanel findChildUIPanel(this Transform tfRoot, string strPath) {
        return findComponent<UIPanel>(tfRoot, strPath);
    }

    public static UIPanel findChildUIPanel(this GameObject goRoot, string strPath) {
        return findComponent<UIPanel>(goRoot, strPath);
    }

    public static UIGrid findChildUIGrid(this Transform tfRoot, string strPath) {
        return findComponent<UIGrid>(tfRoot, strPath);
    }

    public static UIGrid findChildUIGrid(this GameObject goRoot, string strPath) {
        return findComponent<UIGrid>(goRoot, strPath);
    }

    public static UIInput findChildUIInput(this Transform tfRoot, string strPath) {
        return findComponent<UIInput>(tfRoot, strPath);
    }

    public static UIInput findChildUIInput(this GameObject goRoot, string strPath) {
        return findComponent<UIInput>(goRoot, strPath);
    }

    public static UITable findChildUITable(this Transform tfRoot, string strPath) {
        return findComponent<UITable>(tfRoot, strPath);
    }

    public static UITable findChildUITable(this GameObject goRoot, string strPath) {
        return findComponent<UITable>(goRoot, strPath);
    }

    public static UIToggle findChildUIToggle(this Transform tfRoot, string strPath) {
        return findComponent<UIToggle>(tfRoot, strPath);
    }

    public static UIToggle findChildUIToggle(this GameObject goRoot, string strPath) {
        return findComponent<UIToggle>(goRoot, strPath);
    }

    public static UIProgressBar findChildUIProgressBar(this Transform tfRoot, string strPath) {
        return findComponent<UIProgressBar>(tfRoot, strPath);
    }

    public static UIProgressBar findChildUIProgressBar(this GameObject goRoot, string strPath) {
        return findComponent<UIProgressBar>(goRoot, strPath);
    }

    public static UIScrollView findChildUIScrollView(this Transform tfRoot, string strPath) {
        return findComponent<UIScrollView>(tfRoot, strPath);
    }

    public static UIScrollView findChildUIScrollView(this GameObject goRoot, string strPath) {
        return findComponent<UIScrollView>(goRoot, strPath);
    }

    public static UIScrollBar findChildUIScrollBar(this Transform tfRoot, string strPath) {
        return findComponent<UIScrollBar>(tfRoot, strPath);
    }

    public static UIScrollBar findChildUIScrollBar(this GameObject goRoot, string strPath) {
        return findComponent<UIScrollBar>(goRoot, strPath);
    }

    public static UISlider findChildUISlider(this Transform tfRoot, string strPath) {
        return findComponent<UISlider>(tfRoot, strPath);
    }

    public static UISlider findChildUISlider(this GameObject goRoot, string strPath) {
        return findComponent<UISlider>(goRoot, strPath);
    }

    public static TweenAlpha findChildTweenAlpha(this Transform tfRoot, string strPath) {
        return findComponent<TweenAlpha>(tfRoot, strPath);
    }

    public static TweenAlpha findChildTweenAlpha(this GameObject goRoot, string strPath) {
        return findComponent<TweenAlpha>(goRoot, strPath);
    }

    public static TweenPosition findChildTweenPosition(this Transform tfRoot, string strPath) {
        return findComponent<TweenPosition>(tfRoot, strPath);
    }

    public static TweenPosition findChildTweenPosition(this GameObject goRoot, string strPath) {
        return findComponent<TweenPosition>(goRoot, strPath);
    }

    public static TweenRotation findChildTweenRotation(this Transform tfRoot, string strPath) {
        return findComponent<TweenRotation>(tfRoot, strPath);
    }

    public static TweenRotation findChildTweenRotation(this GameObject goRoot, string strPath) {
        return findComponent<TweenRotation>(goRoot, strPath);
    }

    public static TweenScale findChildTweenScale(this Transform tfRoot, string strPath) {
        return findComponent<TweenScale>(tfRoot, strPath);
    }

    public static TweenScale findChildTweenScale(this GameObject goRoot, string strPath) {
        return findComponent<TweenScale>(goRoot, strPath);
    }

    /// <summary>
    /// 查找子节点组件
    /// </summary>
    [NoToLua]
    public static T findComponent<T>(this Transform tfRoot, string strPath) where T : Component {
        // GetComponent looks only on the node at strPath itself, not on its children or parents.
        Transform tfChild = findChildTransform(tfRoot, strPath);
        if (tfChild != null) {
            return tfChild.GetComponent<T>();
        }
        return null;
    }

    [NoToLua]
    public static T findComponent<T>(this GameObject goRoot, string strPath = "") where T : Component {
        // The default empty path makes the search look at goRoot itself.
        Transform tfChild = findChildTransform(goRoot, strPath);
        if (tfChild != null) {
            return tfChild.GetComponent<T>();
        }
        return null;
    }

    /// <summary>
    /// 隐藏/显示
    /// </summary>
    public static void visibleGameObject(this GameObject goTarget, bool bVisible = true) {
        if (goTarget != null) {
            // Null-safe SetActive; with no second argument, the object is shown.
            goTarget.SetActive(bVisible);
        }
    }

    /// <summary>
    /// 增加按钮回调
    /// </summary>
    public static void addButtonDelegate(this GameObject goButton, System.Action action) {
        if (goButton != null) {
            // Assigning onClick replaces any click handler already set on this listener, so
            // calling this twice keeps only the last action. The clicked object passed by the
            // event is ignored.
            UIEventListener.Get(goButton).onClick = (go) => {
                if (action != null) {
                    action();
                }
            };
        }
    }

    /// <summary>
    /// 增加按钮回调
    /// </summary>
    public static void addButtonDelegate(this Transform tfButton, System.Action action) {
        if (tfButton != null) {
            addButtonDelegate(tfButton.gameObject, action);
        }
    }

    /// <summary>
    /// 增加选择回调
    /// </summary>
    public static void addToggleDelegate(this UIToggle togTarget, System.Action<bool> action) {
        if (togTarget != null) {
            // EventDelegate.Set clears onChange before adding, so earlier change handlers on the
            // toggle are dropped. The callback reads the toggle's value when the event fires, not
            // when it is bound.
            EventDelegate.Set(togTarget.onChange,
                () => {
                    if (action != null) {
                        action(togTarget.value);
                    }
                }
            );
        }
    }

    public static void addToggleDelegate(this GameObject goTarget, System.Action<bool> action) {
        // string.Empty makes the lookup use the toggle on goTarget itself, not on a child.
        UIToggle togTarget = findChildUIToggle(goTarget, string.Empty);
        addToggleDelegate(togTarget, action);
    }

    /// <summary>
    /// 触发选择事件
    /// </summary>
    public static void setToggleValue(UIToggle togTarget, bool bValue) {
        if (togTarget != null) {
            togTarget.value = bValue;
        }
    }

    public static void setToggleValue(GameObject goTarget, bool bValue) {
        // As with the other GameObject overloads, the toggle must sit on goTarget itself.
        UIToggle togTarget = findChildUIToggle(goTarget, string.Empty);
        setToggleValue(togTarget, bValue);
    }

    /// <summary>
    /// 添加滑动事件
    /// </summary>
    public static void addSliderDelegate(this UISlider sliderTarget, System.Action<float> action) {
        if (sliderTarget != null) {
            // Like addToggleDelegate, this replaces earlier onChange handlers and passes the
            // slider's value at event time.
            EventDelegate.Set(sliderTarget.onChange, new EventDelegate.Callback(
                () => {
                    if (action != null) {
                        action(sliderTarget.value);
                    }
                }
            ));
        }
    }

    public static void addSliderDelegate(this GameObject goTarget, System.Action<float> action) {
        UISlider sliderTarget = findChildUISlider(goTarget, string.Empty);
        addSliderDelegate(sliderTarget, action);
    }

    /// <summary>
    /// 设置文字按钮是否启用
    /// </summary>
    public static void enableTextButton(this UIButton btnTarget, bool bEnable, Color clrText) {
        if (btnTarget != null) {
            // The colour is applied whatever bEnable is, so the caller picks the colour to match
            // the state. A button without a direct child named "labButton" only has its enabled
            // flag changed.
            btnTarget.isEnabled = bEnable;
            UILabel labBtn = findChildUILabel(btnTarget.transform, "labButton");
            if (labBtn != null) {
                labBtn.color = clrText;
            }
        }
    }

    public static void enableTextButton(this GameObject goTarget, bool bEnable, Color clrText) {
        UIButton btnTarget = findChildUIButton(goTarget, string.Empty);
        enableTextButton(btnTarget, bEnable, clrText);
    }

    /// <summary>
    /// 设置图片按钮是否启用
    /// </summary>
    public static void enableImageButton(this UIButton btnTarget, bool bEnable) {
        if (btnTarget != null) {
            btnTarget.isEnabled = bEnable;
            UISprite spBtn = findChildUISprite(btnTarget.transform, "imgButton");
            if (spBtn != null) {
                string strSpriteName = spBtn.spriteName;
                // The last character of the "imgButton" sprite name is treated as a state suffix
                // and swapped for "n" when enabled or "d" when disabled, so "btn_okn" becomes
                // "btn_okd". The name must be non-empty; a name without such a suffix loses its
                // real last letter.
                strSpriteName = strSpriteName.Substring(0, strSpriteName.Length - 1);
                spBtn.spriteName = string.Format("{0}{1}", strSpriteName, bEnable ? "n" : "d");
            }
        }
    }

    public static void enableImageButton(this GameObject goTarget, bool bEnable) {
        UIButton btnTarget = findChildUIButton(goTarget, string.Empty);
        enableImageButton(btnTarget, bEnable);
    }

    /// <summary>
    /// 设置按钮是否启用
    /// </summary>
    public static void enableButton(UIButton btnTarget, bool bEnable) {
        if (btnTarget != null) {
            // Only the enabled flag changes, with no label colour or sprite swap, unlike the two
            // helpers above.
            btnTarget.isEnabled = bEnable;
        }
    }

    public static void enableButton(GameObject goTarget, bool bEnable) {
        UIButton btnTarget = findChildUIButton(goTarget, string.Empty);
        enableButton(btnTarget, bEnable);
    }

    /// <summary>
    /// 设置图片控件
    /// </summary>
    public static void setSpriteName(this UISprite spriteTarget, string strSpriteName, float fScale) {
        if (spriteTarget != null) {
            spriteTarget.spriteName = strSpriteName;
            // MakePixelPerfect resizes the widget to the sprite's own size first, and fScale is
            // then applied last as a uniform local scale. The overloads without fScale pass 1.
            spriteTarget.MakePixelPerfect();
            spriteTarget.transform.localScale = Vector3.one * fScale;
        }
    }

    public static void setSpriteName(this UISprite spriteTarget, string strSpriteName) {
        setSpriteName(spriteTarget, strSpriteName, 1);
    }

    public static void setSpriteName(this GameObject goTarget, string strSpriteName, float fScale) {
        UISprite spriteTarget = findChildUISprite(goTarget, string.Empty);
        setSpriteName(spriteTarget, strSpriteName, fScale);
    }

    public static void setSpriteName(this GameObject goTarget, string strSpriteName) {
        setSpriteName(goTarget, strSpriteName, 1);
    }

    /// <summary>
    /// 设置贴图
    /// </summary>
    public static void setTextureName(this UITexture textureTarget, string strTexturePath, float fScale) {
        if (textureTarget != null) {
            // Resources.Load takes a path relative to a Resources folder, without extension, and
            // returns null when nothing matches, which leaves the widget without a texture. The
            // widget is then resized and scaled as in setSpriteName.
            textureTarget.mainTexture = Resources.Load<Texture>(strTexturePath);
            textureTarget.MakePixelPerfect();
            textureTarget.transform.localScale = Vector3.one * fScale;
        }
    }

    public static void setTextureName(this UITexture textureTarget, string strTexturePath) {
        setTextureName(textureTarget, strTexturePath, 1);
    }

    public static void setTextureName(this GameObject goTarget, string strTexturePath, float fScale) {
        UITexture texTarget = findChildUITexture(goTarget, string.Empty);
        setTextureName(texTarget, strTexturePath, fScale);
    }

    public static void setTextureName(this GameObject goTarget, string strTexturePath) {
        setTextureName(goTarget, strTexturePath, 1);
    }

    /// <summary>
    /// 设置文字
    /// </summary>
    public static void setText(this UILabel labTarget, string strText) {
        if (labTarget != null) {
            // Null-safe; a null label is silently skipped.
            labTarget.text = strText;
        }
    }

    public static void setText(this GameObject goTarget, string strText) {
        UILabel labTarget = findChildUILabel(goTarget, string.Empty);
        setText(labTarget, strText);
    }

    /// <summary>
    /// 添加文本框事件
    /// </summary>
    public static void addInputDelegate(this UIInput inputTarget, System.Action<string> loseFocus) {
        if (inputTarget != null) {
            // EventDelegate.Add appends, unlike the Set calls above, so each call adds one more
            // handler and all of them run when input finishes. Each handler receives the input's
            // text as it is at that moment.
            EventDelegate.Add(inputTarget.onFinishedInput, new EventDelegate.Callback(
                    () => {
                        if (loseFocus != null) {
                            loseFocus(inputTarget.value);
                        }
                    }
                ));
        }
    }

    public static void addInputDelegate(this GameObject goTarget, System.Action<string> loseFocus) {
        UIInput inputTarget = findChildUIInput(goTarget, string.Empty);
        addInputDelegate(inputTarget, loseFocus);
    }

    /// <summary>
    /// 添加播放完成动作
    /// </summary>
    public static void onTweenFinished(this TweenAlpha tweenTarget, System.Action onFinished) {
        if (tweenTarget != null) {
            // SetOnFinished replaces the tween's existing finish callbacks. The four overloads
            // differ only in the tween type.
            tweenTarget.SetOnFinished(new EventDelegate.Callback(() => {
                if (onFinished != null) {
                    onFinished();
                }
            }));
        }
    }

    public static void onTweenFinished(this TweenPosition tweenTarget, System.Action onFinished) {
        if (tweenTarget != null) {
            tweenTarget.SetOnFinished(new EventDelegate.Callback(() => {
                if (onFinished != null) {
                    onFinished();
                }
            }));
        }
    }

    public static void onTweenFinished(this TweenScale tweenTarget, System.Action onFinished) {
        if (tweenTarget != null) {
            tweenTarget.SetOnFinished(new EventDelegate.Callback(() => {
                if (onFinished != null) {
                    onFinished();
                }
            }));
        }
    }

    public static void onTweenFinished(this TweenRotation tweenTarget, System.Action onFinished) {
        if (tweenTarget != null) {
            tweenTarget.SetOnFinished(new EventDelegate.Callback(() => {
                if (onFinished != null) {
                    onFinished();
                }
            }));
        }
    }

    /// <summary>
    /// 清理obj孩子
    /// </summary>
    public static void clearTargetChildren(this GameObject goTarget) {
        // Only an object that is active in the hierarchy is cleared; an inactive one keeps its
        // children.
        if (goTarget != null && goTarget.activeInHierarchy) {
            int nLen = goTarget.transform.childCount;
            for (int i = 0; i < nLen; ++i) {
                Transform tfChild = goTarget.transform.GetChild(i);
                // Destroy takes effect at the end of the frame, so the children stay in place
                // while the loop walks them by index.
                Object.Destroy(tfChild.gameObject);
            }
            if (nLen > 0) {
                // DetachChildren removes the children from the hierarchy at once, so childCount
                // drops to 0 straight away. A grid or table repositioned in the same frame no
                // longer counts the children being destroyed.
                goTarget.transform.DetachChildren();
            }
        }
    }

    public static void clearTargetChildren(this Transform tfRoot) {
        if (tfRoot != null) {
            clearTargetChildren(tfRoot.gameObject);
        }
    }

    public static void clearUIGrid(this UIGrid gridTarget) {
        if (gridTarget != null) {
            // Clears through clearTargetChildren, so the grid's object must be active for anything
            // to be removed; clearUITable below works the same way.
            clearTargetChildren(gridTarget.gameObject);
        }
    }

    public static void clearUITable(this UITable tableTarget) {
        if (tableTarget != null) {
            clearTargetChildren(tableTarget.gameObject);
        }
    }

    public static void setSpriteColor(UISprite spTarget, Color clrTarget) {
        if (spTarget != null) {
            // Null-safe colour assignment. This is not an extension method, so it is called as
            // YZTools.setSpriteColor.
            spTarget.color = clrTarget;
        }
    }
}
