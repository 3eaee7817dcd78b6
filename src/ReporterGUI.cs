using UnityEngine;

/// <summary>
/// Example script to show logs.
/// </summary>
public class ReporterGUI : MonoBehaviour
{
	/// <summary>
	/// Needs a Reporter component on this same GameObject.
	/// </summary>
	Reporter reporter;

	// Put this scripe on Main Camera.
	// Attached Reporter script to Main Camera too.

	void Awake ()
	{
		reporter = this.gameObject.GetComponent<Reporter>();
	}

	void OnGUI ()
	{
		reporter.OnGUIDraw();
	}
}
