// Stand-in for the log viewer (Reporter): it collects the lines that Debug logs, and OnGUIDraw
// writes the ones not drawn yet as lines of the screen.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
	List<string> listLog = new List<string>();
	int nDrawn;

	void Awake()
	{
		Application.logMessageReceived += onLog;
	}

	void OnDestroy()
	{
		Application.logMessageReceived -= onLog;
	}

	void onLog(string condition, string stackTrace, LogType type)
	{
		lock (listLog) {
			listLog.Add(string.Format("[{0}] {1}", type, condition));
		}
	}

	public void OnGUIDraw()
	{
		List<string> listNew;
		lock (listLog) {
			listNew = listLog.GetRange(nDrawn, listLog.Count - nDrawn);
			nDrawn = listLog.Count;
		}
		foreach (string strLine in listNew) {
			Engine.show("[reporter] " + strLine);
		}
	}
}
