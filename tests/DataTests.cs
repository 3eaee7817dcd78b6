/*
 * Checks YZDatabase's two SQLite files, system.db and user.db, as init copies them into the run
 * folder. It also checks the new-tips state kept per event id with its badge, and the on-screen
 * log viewer. The helpers write to user.db directly to set up the version cases and read its
 * version back through YZDatabase.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;
using Xunit;

public class DataTests
{
	/// <summary>
	/// Runs one statement on a database file outside YZDatabase. ClearAllPools then closes the
	/// pooled connections so the file is not left open when YZDatabase.init replaces it.
	/// </summary>
	static void execute(string strFile, string strSql)
	{
		using (SqliteConnection conn = new SqliteConnection("data source=" + strFile)) {
			conn.Open();
			SqliteCommand cmd = conn.CreateCommand();
			cmd.CommandText = strSql;
			cmd.ExecuteNonQuery();
		}
		SqliteConnection.ClearAllPools();
	}

	static int userVersion()
	{
		// Stays -1 when dbver has no row.
		int nVer = -1;
		YZDatabase.queryUserDB("select ver from dbver", (sdr) => { if (sdr.Read()) nVer = sdr.GetInt32(0); });
		return nVer;
	}

	[Fact]
	public void initCopiesBothDatabasesAndReplacesTheLocalOneOnlyWhenThePackageIsNewer()
	{
		TestHost.init();
		bool bDone = false;
		YZDatabase.init(() => bDone = true);
		Assert.True(bDone);
		Assert.True(File.Exists(TestHost.runPath + "/assets/system.db"));
		int nDomains = 0;
		YZDatabase.querySystemDB("select domain from server_domain where is_test='1' order by order_id", (sdr) => { while (sdr.Read()) nDomains++; });
		// The package's server_domain table is expected to hold two test domains.
		Assert.Equal(2, nDomains);

		string strUserDB = TestHost.runPath + "/assets/user.db";
		// At version 9 the local user.db is newer than the package's, so init keeps it. At 0 it is
		// older, so init copies the package file, which reads as version 1.
		execute(strUserDB, "update dbver set ver = 9");
		YZDatabase.init(null);
		Assert.Equal(9, userVersion());

		execute(strUserDB, "update dbver set ver = 0");
		YZDatabase.init(null);
		Assert.Equal(1, userVersion());
	}

	[Fact]
	public void newTipsStateIsKeptPerEventAndItsBadgeShowsTheCount()
	{
		TestHost.init();
		YZDatabase.init(null);
		YZGlobal.instance.init();
		// Setting 9101 twice keeps only the last value, 42. 9103 was never set and reads 0.
		YZTools.setNewTipsSate(9101, 5);
		YZTools.setNewTipsSate(9102, 150);
		YZTools.setNewTipsSate(9101, 42);
		Assert.Equal(42, YZTools.getNewTipsState(9101));
		Assert.Equal(150, YZTools.getNewTipsState(9102));
		Assert.Equal(0, YZTools.getNewTipsState(9103));

		GameObject go = new GameObject("btnMail");
		GameObject imgNew = new GameObject("imgNew");
		imgNew.transform.SetParent(go.transform);
		GameObject labNum = new GameObject("labNum");
		labNum.transform.SetParent(imgNew.transform);
		UILabel label = labNum.AddComponent<UILabel>();
		// The badge is built as button, then imgNew, then labNum holding the UILabel that a Number
		// badge writes its count to.
		YZTools.addNewTips(go, 9102, () => YZTools.getNewTipsState(9102), NewTipsType.Number);
		Assert.False(imgNew.activeSelf);

		// addNewTips alone leaves imgNew hidden; checkNewTips plus one frame shows it.
		YZTools.checkNewTips(9102);
		TestHost.runFrames(1);
		Assert.True(imgNew.activeSelf);
		// 150 is above 99 and shows as "99+". Below that the number shows as it is, and 0 hides
		// imgNew.
		Assert.Equal("99+", label.text);

		YZTools.setNewTipsSate(9102, 7);
		TestHost.runFrames(1);
		Assert.Equal("7", label.text);
		YZTools.setNewTipsSate(9102, 0);
		TestHost.runFrames(1);
		Assert.False(imgNew.activeSelf);

		GameObject imgPlain = new GameObject("imgNew");
		imgPlain.transform.SetParent(new GameObject("btnShop").transform);
		// A kNormal badge has no label and only toggles imgNew.
		YZTools.addNewTips(imgPlain.transform.parent.gameObject, 9101, () => YZTools.getNewTipsState(9101), NewTipsType.kNormal);
		YZTools.checkNewTips(9101);
		TestHost.runFrames(1);
		Assert.True(imgPlain.activeSelf);
	}

	[Fact]
	public void logViewerDrawsTheLinesThatWereLogged()
	{
		TestHost.init();
		GameObject go = new GameObject("Main Camera");
		go.AddComponent<Reporter>();
		go.AddComponent<ReporterGUI>();
		Debug.Log("first line");
		Debug.LogError("second line");
		TestHost.runFrames(1);

		// After one frame the logged lines are drawn, each tagged with its log type.
		Assert.True(TestHost.shown("[reporter] [Log] first line"));
		Assert.True(TestHost.shown("[reporter] [Error] second line"));
	}
}
