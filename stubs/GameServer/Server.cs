// Stand-in for the game's server: server discovery and update files over HTTP, the game protocol over TCP.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// One server: an HTTP endpoint reached as a proxy, and the TCP game protocol. Usable from a
	/// console (Program) or in-process from tests.
	/// </summary>
	public partial class Server
	{
		public const int DEFAULT_TCP_PORT = 30177;

		/// <summary>HTTP port; after Start it holds the bound port (useful when 0 was given).</summary>
		public int nHttpPort;
		/// <summary>TCP port of the game protocol; after Start it holds the bound port.</summary>
		public int nTcpPort;
		/// <summary>Folder the update files are served from (null: every file is 404).</summary>
		public string strFilesPath;
		/// <summary>While true, server.json answers state 0 with strMaintenanceMsg.</summary>
		public volatile bool bMaintenance;
		public volatile string strMaintenanceMsg = "server in maintenance";
		/// <summary>When false, command 1000 (user data) gets no answer.</summary>
		public volatile bool bAnswerUserData = true;
		/// <summary>When false, heartbeats (888) get no answer.</summary>
		public volatile bool bAnswerHeartbeat = true;
		/// <summary>While true, update files are not answered (a download that times out).</summary>
		public volatile bool bStallFiles;
		/// <summary>When false, nothing is written to the console (log lines still reach onLog).</summary>
		public bool bLogToConsole = true;
		/// <summary>Receives every log line.</summary>
		public event Action<string> onLog;

		List<string> listDomains = new List<string>();
		TcpListener httpListener;
		TcpListener tcpListener;
		Thread httpThread;
		Thread tcpThread;
		volatile bool bRunning;
		object lockObj = new object();
		object startLock = new object();
		List<GameClient> listClients = new List<GameClient>();
		List<Socket> listHttpSockets = new List<Socket>();
		List<int> listCommands = new List<int>();

		public Server(int nHttpPort, IEnumerable<string> domains, string strFilesPath = null, int nTcpPort = DEFAULT_TCP_PORT)
		{
			this.nHttpPort = nHttpPort;
			this.nTcpPort = nTcpPort;
			this.strFilesPath = strFilesPath;
			if (domains != null) {
				foreach (string strDomain in domains) {
					string strName = strDomain.Trim().ToLowerInvariant();
					if (strName.Length > 0) listDomains.Add(strName);
				}
			}
		}

		/// <summary>The domains served, i.e. http://gameserver.&lt;domain&gt;/ answers.</summary>
		public List<string> getDomains()
		{
			lock (lockObj) { return new List<string>(listDomains); }
		}

		public void addDomain(string strDomain)
		{
			lock (lockObj) { listDomains.Add(strDomain.Trim().ToLowerInvariant()); }
		}

		public void removeDomain(string strDomain)
		{
			lock (lockObj) { listDomains.Remove(strDomain.Trim().ToLowerInvariant()); }
		}

		public bool isRunning()
		{
			return bRunning;
		}

		/// <summary>Binds both ports and starts accepting. Throws if a port is taken.</summary>
		public void Start()
		{
			lock (startLock) {
				startLocked();
			}
		}

		void startLocked()
		{
			if (bRunning) return;
			httpListener = makeListener(nHttpPort);
			try {
				tcpListener = makeListener(nTcpPort);
			} catch {
				httpListener.Stop();
				httpListener = null;
				throw;
			}
			nHttpPort = ((IPEndPoint)httpListener.LocalEndpoint).Port;
			nTcpPort = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
			bRunning = true;

			httpThread = new Thread(() => acceptLoop(httpListener, true));
			httpThread.IsBackground = true;
			httpThread.Name = "GameServer.http";
			httpThread.Start();
			tcpThread = new Thread(() => acceptLoop(tcpListener, false));
			tcpThread.IsBackground = true;
			tcpThread.Name = "GameServer.tcp";
			tcpThread.Start();
			log("listening http 127.0.0.1:" + nHttpPort + ", tcp 127.0.0.1:" + nTcpPort);
		}

		/// <summary>Closes both listeners and every open connection; both ports are free on return.</summary>
		public void Stop()
		{
			lock (startLock) {
				stopLocked();
			}
		}

		void stopLocked()
		{
			if (!bRunning) return;
			bRunning = false;
			try { httpListener.Stop(); } catch (Exception) { }
			try { tcpListener.Stop(); } catch (Exception) { }
			disconnectClients();
			List<Socket> listHttp;
			lock (lockObj) {
				listHttp = new List<Socket>(listHttpSockets);
				listHttpSockets.Clear();
			}
			foreach (Socket sock in listHttp) {
				try { sock.Close(); } catch (Exception) { }
			}
			if (httpThread != null) httpThread.Join(2000);
			if (tcpThread != null) tcpThread.Join(2000);
			httpListener = null;
			tcpListener = null;
			log("stopped");
		}

		TcpListener makeListener(int nPort)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, nPort);
			// Lets a restart bind again while old connections sit in TIME_WAIT.
			listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			listener.Start();
			return listener;
		}

		void acceptLoop(TcpListener listener, bool bHttp)
		{
			while (bRunning) {
				Socket sock;
				try {
					sock = listener.AcceptSocket();
				} catch (Exception) {
					break;
				}
				if (!bRunning) {
					sock.Close();
					break;
				}
				Thread thread;
				if (bHttp) {
					lock (lockObj) { listHttpSockets.Add(sock); }
					thread = new Thread(() => handleHttp(sock));
				} else {
					GameClient client = new GameClient(sock);
					lock (lockObj) { listClients.Add(client); }
					log("client connected " + client.strName);
					thread = new Thread(() => handleClient(client));
				}
				thread.IsBackground = true;
				thread.Start();
			}
		}

		internal void log(string strLine)
		{
			if (bLogToConsole) {
				Console.WriteLine(strLine);
			}
			Action<string> handler = onLog;
			if (handler != null) {
				try { handler(strLine); } catch (Exception) { }
			}
		}
	}
}
