using UnityEngine;
using System;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Data.Sqlite;
using System.Collections.Generic;

public class DownloadTask {
	public string strUrl = string.Empty;
	public string strDest = string.Empty;
	public string strMD5 = string.Empty;
	public Action callback;
	
	public DownloadTask(string strUrl, string strDest, string strMD5, Action callback = null) {
		this.strUrl = strUrl;
		this.strDest = strDest;
		this.strMD5 = strMD5;
		this.callback = callback;
	}
	
	public bool canDownload() {
		return (!string.IsNullOrEmpty(strUrl) &&
				!string.IsNullOrEmpty(strMD5) &&
				!string.IsNullOrEmpty(strDest));
	}
}

public class DownloadPools {
	private List<Thread>			threads = new List<Thread>();					// 线程列表
	private List<DownloadTask>		tasks = new List<DownloadTask>();				// 下载任务列表
	private List<string>			finisheds = new List<string>();					// 已经下载完成的列表
	private object					taskLock = new object();						// task锁
	/// <summary>
	/// Read across threads; each worker takes one off as it leaves, and the manager restarts
	/// workers only when this is 0.
	/// </summary>
	private volatile int			nMaxThread;										// 最大下载线程数
	private bool					bStartPool = false;				// 启动线程池
	private bool					bStopPool = false;				// 暂停线程池
	private bool					bExitPool = false;				// 退出线程池
	private Thread					managerThread;					// 管理线程
	
	
	// single instance of IMP
	private static DownloadPools	_instance = null;
	
	// get instance
	public static DownloadPools	getInstance() {
		if(_instance == null) {
			_instance = new DownloadPools();
		}
		return _instance;
	}

	/// <summary>
	/// 初始化线程池
	/// </summary>
	private void initPool() {
		YZDebug.Log("initPool");
		// Only one worker thread is created.
		nMaxThread = 1;
		threads.Clear();
		for(int i = 0; i < nMaxThread; ++i) {
			Thread thread = new Thread(new ThreadStart(downloadFile));
			thread.IsBackground = true;
			threads.Add(thread);
			thread.Start();
		}
	}
	
	/// <summary>
	/// 管理并启动线程池
	/// </summary>
	private void manager() {
		while(true) {
			// 先启动线程池
			if(bStartPool) {
				stopPool();
				// A start request pauses the workers and waits until the thread count reads 0
				// before creating new ones.
				while(!canStart()) {
					Thread.Sleep(100);
				}
				bStartPool = false;
				bStopPool = false;
				initPool();
			}
			
			if(bExitPool) {
				bStartPool = false;
				bStopPool = true;
				YZDebug.Log("bExitPool");
				break;
			}
			Thread.Sleep(100);
		}
		
		bExitPool = false;
		managerThread = null;
	}
	
	/// <summary>
	/// 判断线程池是否可以 重启
	/// </summary>
	private bool canStart() {
		return (nMaxThread == 0);
	}
	
	/// <summary>
	/// startPool.
	/// </summary>
	public void startPool() {
		if(managerThread == null) {
			managerThread = new Thread(new ThreadStart(manager));
			managerThread.IsBackground = true;
		}
		bExitPool = false;
		bStartPool = true;
		// A manager still running takes the start request itself.
		if(!managerThread.IsAlive) {
			managerThread.Start();
		}
	}
	
	/// <summary>
	/// 暂停线程池
	/// </summary>
	public void stopPool() {
		bStopPool = true;
	}
	
	/// <summary>
	/// 恢复线程池
	/// </summary>
	public void resumePool() {
		bStopPool = false;
	}
	
	/// <summary>
	/// 退出线程池
	/// </summary>
	public void exitPool() {
		bExitPool = true;
	}
	
	/// <summary>
	/// 添加下载任务
	/// </summary>
	public void addTask(DownloadTask task) {
		if(task == null || !task.canDownload()) {
			return;
		}
		// An MD5 that is already finished fires the callback at once on the caller's thread, with
		// no download.
		if(isDownloadFinished(task.strMD5)) {
			if(task.callback != null) {
				task.callback();
			}
			return;
		}
		lock(taskLock) {
			tasks.Add(task);
		}
	}
	
	/// <summary>
	/// 删除下载任务
	/// </summary>
	public void deleteTask(DownloadTask task) {
		if(task == null || !task.canDownload()) {
			return;
		}
		lock(taskLock) {
			tasks.Remove(task);
		}
	}
	
	/// <summary>
	/// 清除下载池数据
	/// </summary>
	public void clearPoolData() {
		lock(taskLock) {
			tasks.Clear();
			finisheds.Clear();
		}
	}
	
	/// <summary>
	/// 判断是否下载完成
	/// </summary>
	/// <returns><c>true</c>, if download finished was ised, <c>false</c> otherwise.</returns>
	/// <param name="strMD5">MD5.</param>
	public bool isDownloadFinished(string strMD5) {
		lock(taskLock) {
			return finisheds.Contains(strMD5);
		}
	}
	
	/// <summary>
	/// 下载完成的数量
	/// </summary>
	/// <returns>The finished count.</returns>
	public int getFinishedCount() {
		lock(taskLock) {
			return finisheds.Count;
		}
	}
	
	/// <summary>
	/// 添加下载完成文件
	/// </summary>
	/// <param name="strMD5">MD5.</param>
	public void addToFinished(string strMD5) {
		lock(taskLock) {
			finisheds.Add(strMD5);
		}
	}
	
	/// <summary>
	/// 获取下载任务
	/// </summary>
	private DownloadTask getTask() {
		DownloadTask task = null;
		lock(taskLock) {
			if(tasks.Count > 0) {
				// Tasks are taken first in, first out.
				task = tasks[0];
				tasks.RemoveAt(0);
			}
		}
		
		return task;
	}
	
	/// <summary>
	/// 下载文件
	/// </summary>
	private void downloadFile() {
		// A worker leaves when a start restarts the pool or the manager has exited.
		while(!bStartPool && managerThread != null) {
			Thread.Sleep(100);
			// While paused, workers keep waking every 100 ms, and tasks stay queued.
			if(bStopPool) {
				continue;
			}
			DownloadTask task = getTask();
			if(task == null) {
				continue;
			}
			DownloadHelper helper = new DownloadHelper(YZTools.toHttp(task.strUrl), task.strDest);
			helper.beginDownload();
			while(string.IsNullOrEmpty(helper.error) && !helper.isDone) {
				Thread.Sleep(10);
			}
			// On failure or hash mismatch the task is queued again and the callback still fires,
			// so callbacks must check isDownloadFinished.
			if(!string.IsNullOrEmpty(helper.error) || !matchesMD5(task.strDest, task.strMD5)) {
				log("download error:--->" + task.strUrl);
				addTask(task);
				if(task.callback != null) {
					task.callback();
				}
			}
			else {
				log("download finished:--->" + task.strDest);
				addToFinished(task.strMD5);
				if(task.callback != null) {
					task.callback();
				}
			}
		}
		Interlocked.Decrement(ref nMaxThread);
	}
	
	/// <summary>
	/// 校验文件MD5
	/// </summary>
	private static bool matchesMD5(string strPath, string strMD5) {
		try {
			using(FileStream stream = File.OpenRead(strPath))
			using(MD5 md5 = MD5.Create()) {
				byte[] hash = md5.ComputeHash(stream);
				// The hash is uppercase hex with no dashes, and the comparison ignores case.
				string strHash = BitConverter.ToString(hash).Replace("-", string.Empty);
				return string.Equals(strHash, strMD5, StringComparison.OrdinalIgnoreCase);
			}
		} catch(Exception) {
			return false;
		}
	}
	
	/// <summary>
	/// 打印日志
	/// </summary>
	private void log(string strLog) {
		if(YZGame.bOutputLog) {
			YZDebug.Log(strLog);
		}
	}
}
