/*
 * Manages two SQLite files, a system database and a user database. Each is shipped inside the app
 * package and copied to a writable folder before use. init must run first, because initPath fills
 * in the two base paths that every later call builds on. After that, the system database is
 * prepared, then the user database, and then the caller's callback runs. A local copy is replaced
 * with the packaged one when it is missing, empty, or has a lower version number than the packaged
 * copy. Queries run synchronously on a fresh connection each time, and the reader is handed to a
 * callback.
 */
using UnityEngine;
using System.IO;
using Microsoft.Data.Sqlite;
using System;

public class YZDatabase
{
    private string strDataPath = string.Empty;
    private string strRunPath = string.Empty;

	public YZDatabase() { }
	private static YZDatabase instance = null;
	[LuaInterface.NoToLua]
	public static YZDatabase getInstance()
	{
		if (instance == null)
		{
			instance = new YZDatabase();
		}
		return instance;
	}

	[LuaInterface.NoToLua]
	public static void init(Action finishCallback)
	{
		YZDatabase database = YZDatabase.getInstance();
		
		database.initPath();
        // The user database is prepared only inside the system database's completion callback, so
        // the two always run in this order.
        database.initSystemDB(delegate()
		{
			database.initUserDB(delegate()
			{
				if (finishCallback != null)
					finishCallback();
			});
		});
	}

    void initPath()
    {
        // strDataPath is a jar:file URL into the package's assets folder, which is read-only.
        // strRunPath is a writable folder under persistentDataPath.
        strDataPath = "jar:file://" + Application.dataPath + "!/assets";
        strRunPath = Application.persistentDataPath + "/assets";

        DirectoryInfo di = new DirectoryInfo(strRunPath);
        if (di.Exists == false)
        {
            di.Create();
            return;
        }
    }

    [LuaInterface.NoToLua]
    public string getRunPath()
    {
        return strRunPath;
    }

    void initSystemDB(Action finishCallback)
    {
        string strFileFrom = string.Format("{0}/{1}", this.strDataPath, YZGame.SYSTEM_DB);
        string strFileTo = string.Format("{0}/tmp_{1}", strRunPath, YZGame.SYSTEM_DB);
        string strFileLocal = string.Format("{0}/{1}", this.strRunPath, YZGame.SYSTEM_DB);

        long nLen = 0;
        // A zero length covers both a missing file and an empty one.
        if (System.IO.File.Exists(strFileLocal))
        {
            nLen = YZTools.getFileLength(strFileLocal);
        }

        if (nLen == 0)
        {
            YZTools.copyFile(strFileFrom, strFileLocal);
        }
        else
        {
            // The packaged file is copied to a temporary name because getDBVersion reads versions
            // from real files.
            YZTools.copyFile(strFileFrom, strFileTo);

            // -1 means the local copy is older. A local version of 3 against a packaged 5 triggers
            // the overwrite below, while 5 against 3 keeps the local file.
            int nResult = compareDBVersion(strFileLocal, strFileTo);
            File.Delete(strFileTo);

			YZTools.pcExecute(delegate()
			{
				nResult = -1;
			});

			if ( nResult == -1 )
            {
                YZTools.copyFile(strFileFrom, strFileLocal);
            }
        }
        
        if (finishCallback != null)
            finishCallback();
    }

    void initUserDB(Action finishCallback)
    {
        string strFileFrom = string.Format("{0}/{1}", this.strDataPath, YZGame.USER_DB);
        string strFileTo = string.Format("{0}/tmp_{1}", strRunPath, YZGame.USER_DB);
        string strFileLocal = string.Format("{0}/{1}", this.strRunPath, YZGame.USER_DB);

        long nLen = 0;
        if (System.IO.File.Exists(strFileLocal))
        {
            nLen = YZTools.getFileLength(strFileLocal);
        }

        // Same logic as the system database, applied to the user database file.
        if (nLen == 0)
        {
            YZTools.copyFile(strFileFrom, strFileLocal);
        }
        else
        {
            YZTools.copyFile(strFileFrom, strFileTo);

            int nResult = compareDBVersion(strFileLocal, strFileTo);
            File.Delete(strFileTo);

            if (nResult == -1)
            {
                YZTools.copyFile(strFileFrom, strFileLocal);
            }
        }
        
        if (finishCallback != null)
            finishCallback();
    }

	// query from system db sync
	public static void querySystemDB(string strSql, Action<SqliteDataReader> resultCallback)
	{
		// Runs synchronously; the reader is only valid inside resultCallback.
		getInstance().executeSystemDB(strSql, resultCallback);
	}
	// query from rw db sync
	public static void queryUserDB(string strSql, Action<SqliteDataReader> resultCallback)
	{
        getInstance().executeUserDB(strSql, resultCallback);
	}

    // query from system
	void executeSystemDB(string strSql, Action<SqliteDataReader> resultCallback)
	{
        string strPath = string.Format("{0}/{1}", this.strRunPath, YZGame.SYSTEM_DB);
        query(strSql, strPath, resultCallback);
	}

    // query from user
	void executeUserDB(string strSql, Action<SqliteDataReader> resultCallback)
	{
        string strPath = string.Format("{0}/{1}", this.strRunPath, YZGame.USER_DB);
        query(strSql, strPath, resultCallback);
	}

    int getDBVersion(string strDBPath)
    {
        int nVer = 0;
        string strSql = string.Format("select ver from dbver");
        // Reads the first row of dbver. A missing row, a null reader or a failed query all leave
        // the version at 0.
        query(strSql, strDBPath, delegate(SqliteDataReader sdr)
        { if (sdr != null) { if (sdr.Read()) nVer = sdr.GetInt32(0); } });
        return nVer;
    }

    SqliteConnection connectDB(string strDBPath)
	{
		try
        {
            // No pooling, as with Mono.Data.Sqlite: a pooled connection would keep reading a
            // database file that copyFile has since replaced.
            string strPath =
				string.Format("data source={0};Pooling=False", strDBPath);
            // Building the connection does not open it, and any exception here is logged and
            // turned into a null return.
            SqliteConnection conn = new SqliteConnection(strPath);
			return conn;
        }
		catch (Exception e)
		{
			YZDebug.Log(e.ToString());
		}
		
		return null;
    }

    void query(string strSql, string strDBPath, Action<SqliteDataReader> callback)
	{
        // A null connection is still reported to the callback, as a null reader, so callers are
        // not left waiting.
        SqliteConnection conn = connectDB(strDBPath);
        if (conn == null)
        {
            YZDebug.Log(string.Format("connectDB failed!({0})", strDBPath));
            if (callback != null)
                callback(null);
            return;
        }

		// Open sits outside the try, so an exception from opening propagates to the caller instead
		// of being logged here.
		conn.Open();
		
		SqliteCommand cmd = conn.CreateCommand();
		cmd.CommandText = strSql;
		try
		{
			SqliteDataReader result = cmd.ExecuteReader();
			if (callback != null)
				callback(result);
			// The reader is closed right after the callback returns, so callers must not keep it.
			// Query exceptions are logged and not rethrown.
			result.Close();
		}
		catch(Exception e)
		{
			YZDebug.Log(strSql);
            YZDebug.LogError(e.ToString());
		}
		finally
		{	
			cmd.Dispose();
			// The command and connection are disposed even when the query throws.
			conn.Dispose();
		}
	}

    [LuaInterface.NoToLua]
    public int compareDBVersion(string strFirst, string strSecond)
    {
        // Both files are read with the same query, so a file lacking dbver counts as version 0.
        int nFirst = getDBVersion(strFirst);
        int nSecond = getDBVersion(strSecond);
        if (nFirst < nSecond)
        {
            return -1;
        }

        if (nFirst == nSecond)
        {
            return 0;
        }

        return 1;
    }

    [LuaInterface.NoToLua]
    public static string getDataPathSystemDB()
    {
        YZDatabase database = getInstance();
        return string.Format("{0}/{1}", database.strDataPath, YZGame.SYSTEM_DB);
    }

    [LuaInterface.NoToLua]
    public static string getRunPathSystemDB()
    {
        YZDatabase database = getInstance();
        return string.Format("{0}/{1}", database.strRunPath, YZGame.SYSTEM_DB);
    }

    [LuaInterface.NoToLua]
	public static string getSystemDBURL( string strDomain )
	{
		// Builds the same URL that updateSystemDB downloads from.
		return string.Format(YZGame.RESOURCE_URL, strDomain, YZGame.SYSTEM_DB, YZTools.GetTimeStamp() );
	}

    [LuaInterface.NoToLua]
    public static int updateSystemDB(string strDomain, Action finishCallback)
    {
        YZDatabase database = getInstance();
		string strFileUrl = string.Format(YZGame.RESOURCE_URL, strDomain, YZGame.SYSTEM_DB, YZTools.GetTimeStamp() );
        string strFileFrom = string.Format("{0}/{1}", database.strDataPath, YZGame.SYSTEM_DB);
        string strFileTo = string.Format("{0}/{1}", database.strRunPath, YZGame.SYSTEM_DB);

        // The current local copy is deleted first, so this file is rewritten from one of the two
        // sources below.
        File.Delete(strFileTo);

		WWW www = new WWW( YZTools.toHttp( strFileUrl ) );
        // The loop below polls without yielding until the download finishes or GetTimeStamp passes
        // its start value by more than 5.
        long nEndTime = YZTools.GetTimeStamp() + 5;
		bool bStop = false;
		while (!www.isDone && !bStop)
		{
			bStop = YZTools.GetTimeStamp() > nEndTime;
		}

		// On a timeout or a download error, the packaged copy is used instead.
		if ( bStop || !string.IsNullOrEmpty(www.error) )
        {
            YZTools.copyFile(strFileFrom, strFileTo);
        }
        else
        {
            File.WriteAllBytes(strFileTo, www.bytes);
        }
        www.Dispose();

        if (finishCallback != null)
            finishCallback();

        // The callback has already run synchronously, and the return value is 1 on every path.
        return 1;
    }
}
