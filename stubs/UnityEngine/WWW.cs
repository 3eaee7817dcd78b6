// Stand-in for the Unity engine: WWW. file:// and jar:file://<dataPath>!/<entry> are read at once
// from disk; http and https are fetched in the background, through the usual http_proxy setting.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static HttpClient client = new HttpClient(new HttpClientHandler()) { Timeout = TimeSpan.FromSeconds(30) };

		string strUrl;
		byte[] bytesData;
		string strError;
		volatile bool bDone;
		AssetBundle bundle;

		public WWW(string url)
		{
			strUrl = url;
			if (url.StartsWith("http://") || url.StartsWith("https://")) {
				Task.Run(() => fetch());
				return;
			}
			try {
				bytesData = File.ReadAllBytes(toPath(url));
			} catch (Exception e) {
				strError = e.Message;
			}
			bDone = true;
		}

		/// <summary>
		/// "file:///a/b" and "file://a/b" name /a/b; "jar:file://<dataPath>!/assets/x" names
		/// <dataPath>/assets/x. A query ("?t=1") is no part of the path.
		/// </summary>
		static string toPath(string strUrl)
		{
			strUrl = strUrl.Split('?')[0];
			if (strUrl.StartsWith("jar:")) {
				strUrl = strUrl.Substring(4).Replace("!/", "/");
			}
			if (strUrl.StartsWith("file:")) {
				strUrl = "/" + strUrl.Substring(5).TrimStart('/');
			}
			return strUrl;
		}

		void fetch()
		{
			try {
				using (HttpResponseMessage response = client.GetAsync(strUrl).Result) {
					if (!response.IsSuccessStatusCode) {
						strError = string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase);
					} else {
						bytesData = response.Content.ReadAsByteArrayAsync().Result;
					}
				}
			} catch (Exception e) {
				strError = (e.InnerException ?? e).Message;
			}
			bDone = true;
		}

		public string url { get { return strUrl; } }
		public bool isDone { get { return bDone; } }
		public string error { get { return bDone ? strError : null; } }
		public byte[] bytes { get { return bDone ? bytesData : null; } }
		public string text { get { return bytes == null ? string.Empty : System.Text.Encoding.UTF8.GetString(bytesData); } }

		public Texture2D texture {
			get {
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(bytes);
				tex.name = Path.GetFileName(strUrl.Split('?')[0]);
				return tex;
			}
		}

		public AssetBundle assetBundle {
			get {
				if (bundle == null && bytes != null) {
					bundle = AssetBundle.read(bytesData);
				}
				return bundle;
			}
		}

		public void Dispose()
		{
			bundle = null;
		}
	}
}
