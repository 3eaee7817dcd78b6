// Stand-in for the NGUI UI toolkit: EventDelegate, a callback kept in a control's list (onChange,
// onFinishedInput, a tween's onFinished).
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	public void Execute()
	{
		if (callback != null) {
			callback();
		}
	}

	/// <summary>
	/// Replaces what the list holds with the callback.
	/// </summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) {
			return null;
		}
		list.Clear();
		return Add(list, callback);
	}

	/// <summary>
	/// Appends the callback to the list.
	/// </summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) {
			return null;
		}
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) {
			return;
		}
		// a callback may change the list
		foreach (EventDelegate del in list.ToArray()) {
			if (del != null) {
				del.Execute();
			}
		}
	}
}
