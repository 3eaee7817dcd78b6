/*
 * Runs the login scene as a console program. A background thread reads typed lines into a locked
 * queue. The main loop empties that queue, passes each line to LoginHost.execute, then advances
 * one frame. On "quit" it unloads the scene and stops the socket client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the login scene and reads typed lines that stand for taps:
///   dotnet run --project example -- [runFolder]
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// With no argument, the run folder is "run" under the current directory; setPaths creates
		// it if needed.
		string strRunPath = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "run");
		LoginHost.setPaths(LoginHost.findPackage(), strRunPath);
		Console.WriteLine("run folder: " + Application.persistentDataPath);
		Console.WriteLine("commands: click NAME | type NAME TEXT | press NAME | release NAME | focus on|off | quit");

		Queue<string> queueLine = new Queue<string>();
		bool bQuit = false;
		// Console.ReadLine blocks, so it runs on its own thread to keep frames going. The queue is
		// shared with the main loop, so every access holds its lock.
		Thread reader = new Thread(() => {
			string strLine;
			while ((strLine = Console.ReadLine()) != null) {
				lock (queueLine) {
					queueLine.Enqueue(strLine);
				}
			}
		});
		// A background thread does not keep the process alive while it is blocked in ReadLine
		// after Main returns.
		reader.IsBackground = true;
		reader.Start();

		LoginHost.buildScene();
		while (!bQuit) {
			while (true) {
				string strLine = null;
				lock (queueLine) {
					if (queueLine.Count > 0) {
						strLine = queueLine.Dequeue();
					}
				}
				if (strLine == null) {
					break;
				}
				// "quit" is handled here rather than by execute. Lines queued after it are never
				// run.
				if (strLine.Trim() == "quit") {
					bQuit = true;
					break;
				}
				if (strLine.Trim().Length == 0) {
					continue;
				}
				Console.WriteLine("> " + strLine);
				string strError = LoginHost.execute(strLine);
				if (strError != null) {
					Console.WriteLine(strError);
				}
			}
			// Each pass advances one 1/60 s frame and then sleeps 16 ms. The sleep ignores how
			// long the frame took.
			Engine.runFrame(LoginHost.FRAME_TIME);
			Thread.Sleep(16);
		}
		Engine.loadEmptyScene();
		SocketClient.GetInstance().stop();
		return 0;
	}
}
