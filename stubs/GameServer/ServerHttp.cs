// Stand-in for the game's web server: server.json (discovery, maintenance) and update files.
using System;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace GameServer
{
	public partial class Server
	{
		const int MAX_HEAD_LEN = 64 * 1024;

		/// <summary>
		/// One request per connection: reads the head, answers with Content-Length, closes. The
		/// request line may carry an absolute URL (proxy form) or a path with a Host header.
		/// </summary>
		void handleHttp(Socket sock)
		{
			try {
				sock.ReceiveTimeout = 10000;
				string strHead = readHead(sock);
				if (strHead == null) return;
				string[] arrLines = strHead.Split(new string[] { "\r\n" }, StringSplitOptions.None);
				string[] arrParts = arrLines[0].Split(' ');
				if (arrParts.Length < 3) {
					writeHttp(sock, 400, "text/plain", Encoding.UTF8.GetBytes("bad request"), false);
					return;
				}
				string strMethod = arrParts[0].ToUpperInvariant();
				string strTarget = arrParts[1];
				string strHost = null;
				for (int i = 1; i < arrLines.Length; i++) {
					int nColon = arrLines[i].IndexOf(':');
					if (nColon > 0 && arrLines[i].Substring(0, nColon).Trim().ToLowerInvariant() == "host") {
						strHost = arrLines[i].Substring(nColon + 1).Trim();
					}
				}

				string strPath = strTarget;
				Uri uri;
				if (Uri.TryCreate(strTarget, UriKind.Absolute, out uri) && (uri.Scheme == "http" || uri.Scheme == "https")) {
					strHost = uri.Host;
					strPath = uri.AbsolutePath;
				} else {
					int nQuery = strPath.IndexOf('?');
					if (nQuery >= 0) strPath = strPath.Substring(0, nQuery);
					if (strHost != null) {
						int nPort = strHost.LastIndexOf(':');
						if (nPort > 0) strHost = strHost.Substring(0, nPort);
					}
				}
				strHost = (strHost ?? string.Empty).ToLowerInvariant();
				bool bHeadOnly = strMethod == "HEAD";
				log("http " + strMethod + " " + strHost + strPath);

				if (strMethod != "GET" && !bHeadOnly) {
					writeHttp(sock, 405, "text/plain", Encoding.UTF8.GetBytes("method not allowed"), bHeadOnly);
					return;
				}
				if (!isServedHost(strHost)) {
					// An unserved domain: the client treats any error as unreachable.
					writeHttp(sock, 502, "text/plain", Encoding.UTF8.GetBytes("unreachable host " + strHost), bHeadOnly);
					return;
				}

				if (strPath == "/patti/server.json") {
					writeHttp(sock, 200, "application/json", Encoding.UTF8.GetBytes(makeServerJson()), bHeadOnly);
					return;
				}
				string strFile = null;
				if (strPath.StartsWith("/patti/game_test/")) {
					strFile = strPath.Substring("/patti/game_test/".Length);
				} else if (strPath.StartsWith("/patti/game/")) {
					strFile = strPath.Substring("/patti/game/".Length);
				}
				string strFull = strFile == null ? null : resolveFile(Uri.UnescapeDataString(strFile));
				if (strFull == null) {
					writeHttp(sock, 404, "text/plain", Encoding.UTF8.GetBytes("not found"), bHeadOnly);
					return;
				}
				// A stalled file is answered once bStallFiles is cleared.
				while (bStallFiles && bRunning) {
					Thread.Sleep(50);
				}
				writeHttp(sock, 200, "application/octet-stream", File.ReadAllBytes(strFull), bHeadOnly);
			} catch (Exception ex) {
				if (bRunning) log("http error: " + ex.Message);
			} finally {
				lock (lockObj) { listHttpSockets.Remove(sock); }
				try { sock.Shutdown(SocketShutdown.Both); } catch (Exception) { }
				sock.Close();
			}
		}

		/// <summary>Reads up to the blank line ending the head; null if the peer closed first.</summary>
		string readHead(Socket sock)
		{
			MemoryStream ms = new MemoryStream();
			byte[] buffer = new byte[4096];
			while (ms.Length < MAX_HEAD_LEN) {
				int nRead = sock.Receive(buffer);
				if (nRead <= 0) return null;
				ms.Write(buffer, 0, nRead);
				string strText = Encoding.ASCII.GetString(ms.GetBuffer(), 0, (int)ms.Length);
				int nEnd = strText.IndexOf("\r\n\r\n");
				if (nEnd >= 0) return strText.Substring(0, nEnd);
			}
			return null;
		}

		bool isServedHost(string strHost)
		{
			const string strPrefix = "gameserver.";
			if (!strHost.StartsWith(strPrefix)) return false;
			string strDomain = strHost.Substring(strPrefix.Length);
			lock (lockObj) { return listDomains.Contains(strDomain); }
		}

		string makeServerJson()
		{
			using (MemoryStream ms = new MemoryStream()) {
				using (Utf8JsonWriter writer = new Utf8JsonWriter(ms, Frame.jsonOptions)) {
					writer.WriteStartObject();
					if (bMaintenance) {
						writer.WriteNumber("state", 0);
						writer.WriteString("msg", strMaintenanceMsg ?? string.Empty);
					} else {
						writer.WriteNumber("state", 1);
						writer.WriteString("ipaddress", "127.0.0.1");
					}
					writer.WriteEndObject();
				}
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}

		/// <summary>The file under strFilesPath, or null if missing or outside the folder.</summary>
		string resolveFile(string strRelative)
		{
			if (string.IsNullOrEmpty(strFilesPath) || string.IsNullOrEmpty(strRelative)) return null;
			string strRoot = Path.GetFullPath(strFilesPath);
			string strFull = Path.GetFullPath(Path.Combine(strRoot, strRelative));
			string strRootSep = strRoot.EndsWith(Path.DirectorySeparatorChar.ToString()) ? strRoot : strRoot + Path.DirectorySeparatorChar;
			if (!strFull.StartsWith(strRootSep)) return null;
			return File.Exists(strFull) ? strFull : null;
		}

		void writeHttp(Socket sock, int nStatus, string strType, byte[] body, bool bHeadOnly)
		{
			string strReason = nStatus == 200 ? "OK" : nStatus == 404 ? "Not Found" : nStatus == 502 ? "Bad Gateway"
				: nStatus == 405 ? "Method Not Allowed" : "Bad Request";
			string strHead = "HTTP/1.1 " + nStatus + " " + strReason + "\r\n"
				+ "Content-Type: " + strType + "\r\n"
				+ "Content-Length: " + body.Length + "\r\n"
				+ "Connection: close\r\n\r\n";
			sock.Send(Encoding.ASCII.GetBytes(strHead));
			if (!bHeadOnly && body.Length > 0) sock.Send(body);
		}
	}
}
