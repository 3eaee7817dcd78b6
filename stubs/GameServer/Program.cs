// Stand-in for the game's server, run as a console program.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		const string USAGE = "usage: GameServer [--http-port 18080] [--tcp-port 30177] [--domains a.example,b.example]\n"
			+ "                  [--files <folder>] [--maintenance \"msg\"] [--no-user-data] [--no-heartbeat]";

		public static int Main(string[] args)
		{
			int nHttpPort = 18080;
			int nTcpPort = Server.DEFAULT_TCP_PORT;
			string strDomains = "cardgame.example";
			string strFiles = null;
			string strMaintenance = null;
			bool bUserData = true;
			bool bHeartbeat = true;
			try {
				for (int i = 0; i < args.Length; i++) {
					switch (args[i]) {
						case "--http-port": nHttpPort = int.Parse(args[++i]); break;
						case "--tcp-port": nTcpPort = int.Parse(args[++i]); break;
						case "--domains": strDomains = args[++i]; break;
						case "--files": strFiles = args[++i]; break;
						case "--maintenance": strMaintenance = args[++i]; break;
						case "--no-user-data": bUserData = false; break;
						case "--no-heartbeat": bHeartbeat = false; break;
						case "-h":
						case "--help":
							Console.WriteLine(USAGE);
							return 0;
						default:
							Console.Error.WriteLine("unknown option " + args[i]);
							Console.Error.WriteLine(USAGE);
							return 2;
					}
				}
			} catch (Exception) {
				Console.Error.WriteLine(USAGE);
				return 2;
			}

			Server server = new Server(nHttpPort, strDomains.Split(','), strFiles, nTcpPort);
			if (strMaintenance != null) {
				server.bMaintenance = true;
				server.strMaintenanceMsg = strMaintenance;
			}
			server.bAnswerUserData = bUserData;
			server.bAnswerHeartbeat = bHeartbeat;
			server.Start();

			foreach (string strDomain in server.getDomains()) {
				Console.WriteLine("serving http://gameserver." + strDomain + "/patti/server.json"
					+ (server.bMaintenance ? " (maintenance: " + server.strMaintenanceMsg + ")" : string.Empty));
			}
			Console.WriteLine("files: " + (strFiles ?? "(none)") + " at /patti/game_test/<path>");
			Console.WriteLine("proxy http://127.0.0.1:" + server.nHttpPort + ", game tcp 127.0.0.1:" + server.nTcpPort);
			Console.Out.Flush();

			// Runs until killed (no stdin needed); Ctrl+C or SIGTERM stop it.
			ManualResetEvent stopEvent = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopEvent.Set(); };
			PosixSignalRegistration sigTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => {
				context.Cancel = true;
				stopEvent.Set();
			});
			stopEvent.WaitOne();
			server.Stop();
			sigTerm.Dispose();
			return 0;
		}
	}
}
