// Stand-in for the game server's framing: reads the client's frames, writes the frames the client reads.
using System;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GameServer
{
	/// <summary>
	/// One frame: 2 magic bytes 'Z','J', eight 4-byte ints (version, cmd, sid, body length,
	/// ext1..ext4), then the UTF-8 JSON body. The client sends them big-endian and gzipped; it
	/// reads them raw with little-endian ints.
	/// </summary>
	public class Frame
	{
		public const int HEAD_LEN = 34;
		public const byte MAGIC_1 = (byte)'Z';
		public const byte MAGIC_2 = (byte)'J';
		public const int VERSION = 1;

		public int nVersion = VERSION;
		public int nCmd;
		public int nSid;
		public int nExt1;
		public int nExt2;
		public int nExt3;
		public int nExt4;
		public string strJson = string.Empty;

		internal static readonly JsonWriterOptions jsonOptions = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		/// <summary>The bytes the client reads: raw, ints little-endian.</summary>
		public byte[] toClientBytes()
		{
			byte[] body = Encoding.UTF8.GetBytes(strJson ?? string.Empty);
			byte[] result = new byte[HEAD_LEN + body.Length];
			result[0] = MAGIC_1;
			result[1] = MAGIC_2;
			int[] arrInts = { nVersion, nCmd, nSid, body.Length, nExt1, nExt2, nExt3, nExt4 };
			for (int i = 0; i < arrInts.Length; i++) {
				byte[] bytes = BitConverter.GetBytes(arrInts[i]);
				if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
				bytes.CopyTo(result, 2 + i * 4);
			}
			body.CopyTo(result, HEAD_LEN);
			return result;
		}

		/// <summary>A frame for the client as bytes: what the tests write with sendRaw.</summary>
		public static byte[] makeClientFrame(int nCmd, int nSid, int nExt1, string strJson)
		{
			Frame frame = new Frame();
			frame.nCmd = nCmd;
			frame.nSid = nSid;
			frame.nExt1 = nExt1;
			frame.strJson = strJson;
			return frame.toClientBytes();
		}

		/// <summary>
		/// Reads one client frame from the decompressed stream. Null at end of stream; throws on a
		/// bad magic or length.
		/// </summary>
		public static Frame readClientFrame(Stream stream)
		{
			byte[] head = new byte[HEAD_LEN];
			if (!readFully(stream, head, HEAD_LEN)) return null;
			if (head[0] != MAGIC_1 || head[1] != MAGIC_2) {
				throw new InvalidDataException("bad magic " + head[0] + "," + head[1]);
			}
			Frame frame = new Frame();
			frame.nVersion = readBigEndian(head, 2);
			frame.nCmd = readBigEndian(head, 6);
			frame.nSid = readBigEndian(head, 10);
			int nLength = readBigEndian(head, 14);
			frame.nExt1 = readBigEndian(head, 18);
			frame.nExt2 = readBigEndian(head, 22);
			frame.nExt3 = readBigEndian(head, 26);
			frame.nExt4 = readBigEndian(head, 30);
			if (nLength < 0 || nLength > 16 * 1024 * 1024) {
				throw new InvalidDataException("bad body length " + nLength);
			}
			byte[] body = new byte[nLength];
			if (!readFully(stream, body, nLength)) return null;
			frame.strJson = Encoding.UTF8.GetString(body);
			return frame;
		}

		static bool readFully(Stream stream, byte[] buffer, int nCount)
		{
			int nDone = 0;
			while (nDone < nCount) {
				int nRead = stream.Read(buffer, nDone, nCount - nDone);
				if (nRead <= 0) return false;
				nDone += nRead;
			}
			return true;
		}

		static int readBigEndian(byte[] data, int nOffset)
		{
			return (data[nOffset] << 24) | (data[nOffset + 1] << 16) | (data[nOffset + 2] << 8) | data[nOffset + 3];
		}
	}
}
