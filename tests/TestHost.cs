using System;
using System.IO;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the package and a fresh run folder, the engine's frames, and the
/// stand-in game server (HTTP through http_proxy on SERVER_HTTP_PORT, TCP on 30177).
/// </summary>
public static class TestHost
{
	public const int SERVER_HTTP_PORT = 18181;
	public static string strPackage;
	public static GameServer.Server server;

	static TestHost()
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + SERVER_HTTP_PORT);
		strPackage = LoginHost.findPackage();
		LoginHost.setPaths(strPackage, newRunFolder());
		Engine.onShow = null;
	}

	/// <summary>
	/// Sets the paths once; call first in every test.
	/// </summary>
	public static void init()
	{
		Engine.loadEmptyScene();
		lock (Engine.listShown) {
			Engine.listShown.Clear();
		}
	}

	public static string runPath { get { return Application.persistentDataPath; } }

	public static string newRunFolder()
	{
		return Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Copies a file of the package's assets into the run folder, as extraction does.
	/// </summary>
	public static void extract(string strRelative)
	{
		string strDest = Path.Combine(runPath, "assets", strRelative);
		Directory.CreateDirectory(Path.GetDirectoryName(strDest));
		File.Copy(Path.Combine(strPackage, "assets", strRelative), strDest, true);
	}

	/// <summary>
	/// The server serving files from the package's assets; started once and kept.
	/// </summary>
	public static GameServer.Server startServer(params string[] domains)
	{
		if (server == null) {
			server = new GameServer.Server(SERVER_HTTP_PORT, domains.Length > 0 ? domains : new string[] { "cardgame.example" }, Path.Combine(strPackage, "assets"));
			server.bLogToConsole = false;
		}
		if (!server.isRunning()) {
			server.Start();
		}
		return server;
	}

	public static void runFrames(int nCount, float fDelta = 0.05f)
	{
		for (int i = 0; i < nCount; i++) {
			Engine.runFrame(fDelta);
		}
	}

	/// <summary>
	/// Runs frames, in real time, until the condition holds; false after the timeout.
	/// </summary>
	public static bool runUntil(Func<bool> condition, float fTimeout = 10f, float fDelta = 0.05f)
	{
		DateTime dtEnd = DateTime.Now.AddSeconds(fTimeout);
		while (DateTime.Now < dtEnd) {
			Engine.runFrame(fDelta);
			if (condition()) {
				return true;
			}
			Thread.Sleep((int)(fDelta * 1000));
		}
		return false;
	}

	public static bool shown(string strPart)
	{
		lock (Engine.listShown) {
			return Engine.listShown.Exists((strLine) => strLine.Contains(strPart));
		}
	}
}
