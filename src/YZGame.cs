using UnityEngine;

public static class YZGame {

    public static bool bExtraceResource {
        get {
#if UNITY_EDITOR
            return true;
#else
            return true;
#endif
        }
    }

    public static bool bUpdateResource {
        get {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool bUseByteExt = false;
    public static bool bUseTestServer = true;
    public static bool bOutputLog = true;
    public static float fDelayPlayLoginSceneBGM = 1f;


    public static bool bUseBundle {
        get {
#if UNITY_EDITOR
            return false;
#else
            return true;
#endif
        }
    }

    public static string strJsonFile {
        get {
            return "server.json";
        }
    }

    public static string strJsonFormat {
        get {
            if (!bUseTestServer) {
                return "https://gameserver.{0}/patti/{1}?t={2}";
            }
            return "https://gameserver.{0}/patti/{1}?t={2}";
        }
    }

    public static string RESOURCE_URL {
        get {
            if (!bUseTestServer) {
                return "https://gameserver.{0}/patti/game/{1}?t={2}";
            }
            return "https://gameserver.{0}/patti/game_test/{1}?t={2}";
        }
    }

    public static string SYSTEM_DB = "system.db";
    public static string USER_DB = "user.db";
    public static string strLuaExt { get { return bUseByteExt ? ".lua.bytes" : ".lua"; } }
    public static string MD5_FILE = "files.txt";
}
