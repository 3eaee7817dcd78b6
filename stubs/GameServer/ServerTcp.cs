// Stand-in for the game server's socket side: answers heartbeat, reconnect, user data and recharge orders.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
	/// <summary>One connected client.</summary>
	class GameClient
	{
		public Socket socket;
		public string strName;
		public object writeLock = new object();

		public GameClient(Socket socket)
		{
			this.socket = socket;
			strName = socket.RemoteEndPoint == null ? "?" : socket.RemoteEndPoint.ToString();
		}

		public void write(byte[] data)
		{
			lock (writeLock) {
				socket.Send(data);
			}
		}

		public void close()
		{
			try { socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
			try { socket.Close(); } catch (Exception) { }
		}
	}

	public partial class Server
	{
		public const int CMD_HEARTBEAT = 888;
		public const int CMD_RECONNECT = 999;
		public const int CMD_USER_DATA = 1000;
		public const int CMD_RECHARGE_ORDER = 2000;

		int nOrderCount = 0;

		/// <summary>The commands received so far, in order.</summary>
		public List<int> getCommands()
		{
			lock (lockObj) { return new List<int>(listCommands); }
		}

		/// <summary>Writes the bytes as they are, in one write, to every connected client. Returns the client count.</summary>
		public int sendRaw(byte[] data)
		{
			int nSent = 0;
			foreach (GameClient client in copyClients()) {
				try {
					client.write(data);
					nSent++;
				} catch (Exception ex) {
					log("send failed to " + client.strName + ": " + ex.Message);
				}
			}
			return nSent;
		}

		/// <summary>Sends one frame (sid 0) with the given ext1 to every client.</summary>
		public int sendFrame(int nCmd, string strJson, int nExt1)
		{
			return sendRaw(Frame.makeClientFrame(nCmd, 0, nExt1, strJson));
		}

		/// <summary>Closes every game connection (the listener stays open).</summary>
		public void disconnectClients()
		{
			List<GameClient> list;
			lock (lockObj) {
				list = new List<GameClient>(listClients);
				listClients.Clear();
			}
			foreach (GameClient client in list) client.close();
		}

		/// <summary>The uid given to a platform user: stable for the same platuid, 100000..999999.</summary>
		public static int makeUID(string strPlatUID)
		{
			uint nHash = 2166136261;
			foreach (byte b in Encoding.UTF8.GetBytes(strPlatUID ?? string.Empty)) {
				nHash = (nHash ^ b) * 16777619;
			}
			return 100000 + (int)(nHash % 900000);
		}

		List<GameClient> copyClients()
		{
			lock (lockObj) { return new List<GameClient>(listClients); }
		}

		/// <summary>
		/// Each client write is one gzip member; GZipStream reads concatenated members as one
		/// stream, so frames are read from the decompressed stream one after another.
		/// </summary>
		void handleClient(GameClient client)
		{
			try {
				using (NetworkStream netStream = new NetworkStream(client.socket, false))
				using (GZipStream gzip = new GZipStream(netStream, CompressionMode.Decompress)) {
					while (bRunning) {
						Frame frame = Frame.readClientFrame(gzip);
						if (frame == null) break;
						handleFrame(client, frame);
					}
				}
			} catch (Exception ex) {
				if (bRunning) log("client " + client.strName + " error: " + ex.Message);
			} finally {
				bool bKnown;
				lock (lockObj) { bKnown = listClients.Remove(client); }
				client.close();
				if (bKnown) log("client disconnected " + client.strName);
			}
		}

		void handleFrame(GameClient client, Frame frame)
		{
			lock (lockObj) { listCommands.Add(frame.nCmd); }
			log("cmd " + frame.nCmd + " sid " + frame.nSid + " uid " + frame.nExt1 + " from " + client.strName
				+ (frame.nCmd == CMD_HEARTBEAT ? string.Empty : " " + hideToken(frame.strJson)));

			Dictionary<string, string> mapData = parseBody(frame.strJson);
			string strReply = null;
			switch (frame.nCmd) {
				case CMD_HEARTBEAT:
					if (bAnswerHeartbeat) strReply = "{\"code\":0}";
					break;
				case CMD_RECONNECT:
					strReply = makeJson(writer => {
						writer.WriteNumber("code", 0);
						writeNumberOrString(writer, "uid", getValue(mapData, "uid"));
						writer.WriteString("token", getValue(mapData, "token"));
					});
					break;
				case CMD_USER_DATA:
					if (bAnswerUserData) strReply = makeUserData(mapData);
					else log("cmd 1000 left unanswered");
					break;
				case CMD_RECHARGE_ORDER:
					int nOrder = Interlocked.Increment(ref nOrderCount);
					strReply = makeJson(writer => {
						writer.WriteNumber("code", 0);
						writeNumberOrString(writer, "amount", getValue(mapData, "amount"));
						writeNumberOrString(writer, "type", getValue(mapData, "type"));
						writer.WriteString("orderid", "order-" + getValue(mapData, "uid") + "-" + nOrder);
					});
					break;
				default:
					log("cmd " + frame.nCmd + " has no answer");
					break;
			}
			if (strReply == null) return;

			Frame reply = new Frame();
			reply.nCmd = frame.nCmd;
			reply.nSid = frame.nSid;
			reply.nExt1 = frame.nExt1;
			reply.strJson = strReply;
			client.write(reply.toClientBytes());
		}

		/// <summary>User data from the request's fields and the uid given to its platuid.</summary>
		string makeUserData(Dictionary<string, string> mapData)
		{
			string strPlatUID = getValue(mapData, "platuid");
			int nUID = makeUID(strPlatUID);
			return makeJson(writer => {
				writer.WriteNumber("code", 0);
				writer.WriteNumber("uid", nUID);
				writer.WriteString("platuid", strPlatUID);
				writer.WriteString("name", getValue(mapData, "name"));
				writer.WriteString("faceimg", getValue(mapData, "faceimg"));
				writer.WriteString("sex", getValue(mapData, "sex"));
				writer.WriteString("ssid", getValue(mapData, "ssid"));
				writer.WriteString("plat", getValue(mapData, "plat"));
				writer.WriteString("cid", getValue(mapData, "cid"));
				writer.WriteString("token", "token-" + nUID);
			});
		}

		static string makeJson(Action<Utf8JsonWriter> fill)
		{
			using (MemoryStream ms = new MemoryStream()) {
				using (Utf8JsonWriter writer = new Utf8JsonWriter(ms, Frame.jsonOptions)) {
					writer.WriteStartObject();
					fill(writer);
					writer.WriteEndObject();
				}
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}

		static void writeNumberOrString(Utf8JsonWriter writer, string strKey, string strValue)
		{
			long nValue;
			if (long.TryParse(strValue, out nValue)) writer.WriteNumber(strKey, nValue);
			else writer.WriteString(strKey, strValue);
		}

		static string getValue(Dictionary<string, string> mapData, string strKey)
		{
			string strValue;
			return mapData.TryGetValue(strKey, out strValue) ? strValue : string.Empty;
		}

		/// <summary>The body's top-level values as text; an empty or bad body gives an empty map.</summary>
		Dictionary<string, string> parseBody(string strJson)
		{
			Dictionary<string, string> mapData = new Dictionary<string, string>();
			if (string.IsNullOrWhiteSpace(strJson)) return mapData;
			try {
				using (JsonDocument doc = JsonDocument.Parse(strJson)) {
					if (doc.RootElement.ValueKind != JsonValueKind.Object) return mapData;
					foreach (JsonProperty prop in doc.RootElement.EnumerateObject()) {
						mapData[prop.Name] = prop.Value.ValueKind == JsonValueKind.String ? prop.Value.GetString() : prop.Value.GetRawText();
					}
				}
			} catch (JsonException ex) {
				log("bad json body: " + ex.Message);
			}
			return mapData;
		}

		static string hideToken(string strJson)
		{
			return strJson != null && strJson.Contains("\"token\"") ? "{token hidden}" : strJson;
		}
	}
}
