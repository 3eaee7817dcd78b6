// Stand-in for the Unity engine: the static services (Debug, Application, Time, Screen,
// PlayerPrefs, QualitySettings, Mathf) and the value types Vector3 and Color.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Debug
	{
		public static void Log(object message)
		{
			write(message, LogType.Log);
		}

		public static void LogError(object message)
		{
			write(message, LogType.Error);
		}

		static void write(object message, LogType kType)
		{
			string strText = message == null ? "Null" : message.ToString();
			Console.WriteLine(string.Format("[{0}] {1}", kType == LogType.Log ? "log" : kType.ToString().ToLower(), strText));
			Application.log(strText, kType);
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		public static string dataPath = string.Empty;
		public static string persistentDataPath = string.Empty;
		/// <summary>
		/// This is a settable field that defaults to Android, while Unity's platform is read-only
		/// and reports where the game actually runs.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;

		internal static void log(string strText, LogType kType)
		{
			LogCallback callback = logMessageReceived;
			if (callback != null) {
				// The stack trace is always empty in this stub, while Unity passes the stack trace
				// of the logging call.
				callback(strText, string.Empty, kType);
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class QualitySettings
	{
		public static int nLevel;

		/// <summary>
		/// applyExpensiveChanges is ignored and only the index is kept.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			nLevel = index;
		}
	}

	/// <summary>
	/// Kept as "key=value" lines in <persistentDataPath>/PlayerPrefs.txt.
	/// </summary>
	public static class PlayerPrefs
	{
		static string getFile()
		{
			return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		}

		static Dictionary<string, string> read()
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			if (File.Exists(getFile())) {
				foreach (string strLine in File.ReadAllLines(getFile())) {
					int nIdx = strLine.IndexOf('=');
					if (nIdx > 0) {
						dict[strLine.Substring(0, nIdx)] = strLine.Substring(nIdx + 1);
					}
				}
			}
			return dict;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string strValue;
			int nValue;
			if (read().TryGetValue(key, out strValue) && int.TryParse(strValue, out nValue)) {
				return nValue;
			}
			return defaultValue;
		}

		/// <summary>
		/// Each SetInt rewrites the whole file at once, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or until the application quits.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> dict = read();
			dict[key] = value.ToString();
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in dict) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(getFile(), lines);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp01(float value) { return value < 0f ? 0f : (value > 1f ? 1f : value); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>
		/// This comparison is exact, while Unity's Vector3 == counts vectors less than about 1e-5
		/// apart as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }

		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }

		public override bool Equals(object other) { return other is Color && this == (Color)other; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}
}
