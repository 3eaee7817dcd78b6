using UnityEngine;

/// <summary>
/// Game log: writes through UnityEngine.Debug while Enable is set.
/// </summary>
public static class YZDebug
{
	public static bool Enable = true;

	public static void Log(object message)
	{
		if (Enable) {
			Debug.Log(message);
		}
	}

	public static void LogError(object message)
	{
		if (Enable) {
			Debug.LogError(message);
		}
	}
}
