using System;
using System.IO;
using System.Net;

public class DownloadHelper {
	private string	strUrl = string.Empty;					// url
	private	string	strSavePath = string.Empty;				// 保存路径
	public	string	error = string.Empty;					// 错误信息
	public	bool	isDone = false;							// 是否下载完成
	
	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="strUrl">URL</param>
	/// <param name="strSavePath">保存路径</param>
	public DownloadHelper(string strUrl, string strSavePath)
	{
		this.strUrl = strUrl;
		this.strSavePath = strSavePath;
	}
	
	/// <summary>
	/// 开始下载
	/// </summary>
	public void	beginDownload() {
		// 进行参数验证
		error = string.Empty;
		isDone = false;
		if(string.IsNullOrEmpty(strUrl) || string.IsNullOrEmpty(strSavePath)) {
			error = "url or path empty";
			isDone = true;
			return;
		}
		
		try {
			// 进行网络请求
			HttpWebRequest request = WebRequest.Create(strUrl) as HttpWebRequest;
			request.ServicePoint.ConnectionLimit = 10;

			IAsyncResult asyncResult = request.BeginGetResponse(new AsyncCallback(ResponseCallback), request);
			// Waits up to 5 seconds for the response; the body is written on the callback thread
			// while the worker polls isDone.
			asyncResult.AsyncWaitHandle.WaitOne(5000);
			if(!asyncResult.IsCompleted) {
				YZDebug.Log ("请求超时...");
				// Aborted, so a late answer writes no file over the next attempt.
				request.Abort();
				error = "request is Time out";
				isDone = true;
				
				// A timeout or exception pauses the whole pool and raises EV_REQUEST_ERROR, so
				// downloads stay halted until resumePool is called.
				DownloadPools.getInstance().stopPool();
				YZEvent.pushEvent(EventID.EV_REQUEST_ERROR);
			}
		} catch(Exception e) {
			YZDebug.Log (e.Message);
			error = "request is Exception";
			isDone = true;
			
			DownloadPools.getInstance().stopPool();
			YZEvent.pushEvent(EventID.EV_REQUEST_ERROR);
		}
	}
	
		/// <summary>
		/// 请求回调.
		/// </summary>
		/// <param name="ar">AsyncResult.</param>
	private void ResponseCallback(IAsyncResult ar) {
		HttpWebRequest request = ar.AsyncState as HttpWebRequest;
		if(request == null) {
			error = "request is null";
			isDone = true;
			return;
		}
		HttpWebResponse response;
		try {
			response = request.EndGetResponse (ar) as HttpWebResponse;
		} catch(WebException e) {
			// An answer that is not 200 throws here, and a failed connection throws with no
			// answer: the check below takes both.
			response = e.Response as HttpWebResponse;
		}
		if(response == null || response.StatusCode != HttpStatusCode.OK) {
			if(response != null) {
				response.Close();
			}
			error = "response error!";
			isDone = true;
			return;
		}
		
		string strDir = Path.GetDirectoryName(strSavePath);
		if(!Directory.Exists(strDir)) {
			Directory.CreateDirectory(strDir);
		}
		byte[] readBuff = new byte[1024];
		try {
			// FileMode.Create truncates any existing file at the path.
			using(FileStream fileStream = new FileStream(strSavePath, FileMode.Create))
			using(Stream responseStream = response.GetResponseStream()) {
				int nLen = responseStream.Read(readBuff, 0, 1024);
				while (nLen > 0) {
					fileStream.Write(readBuff, 0, nLen);
					fileStream.Flush ();
					nLen = responseStream.Read(readBuff, 0, 1024);
				}
			}
		} catch(IOException) {
			// A connection that drops or a write that fails mid-transfer ends the download in error.
			error = "response error!";
			isDone = true;
			return;
		}
		request.Abort();
		
		error = string.Empty;
		// isDone is set last, after the file is closed, so the hash check reads the complete file.
		isDone = true;
	}
}
