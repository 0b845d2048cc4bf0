/*
 * Keeps the listeners of each notification: a listener is added at most once, and Post calls them
 * in the order they were added.
 */
using System.Collections.Generic;

public static class NotificationCenter {
	static Dictionary<Notification, List<IEventListener>> listeners = new Dictionary<Notification, List<IEventListener>>();

	static List<IEventListener> Listeners(Notification n){
		// A notification nobody registered gets an empty list, so removing or posting for it just
		// does nothing.
		if(!listeners.ContainsKey(n))
			listeners[n] = new List<IEventListener>();
		return listeners[n];
	}

	public static void AddListener(IEventListener l, Notification n){
		if(!Listeners(n).Contains(l))
			Listeners(n).Add(l);
	}

	public static void RemoveListener(IEventListener l, Notification n){
		Listeners(n).Remove(l);
	}

	/// <summary>
	/// Walks a copy, so listeners may remove themselves while being notified.
	/// </summary>
	public static void Post(Notification n, object data){
		foreach(var l in Listeners(n).ToArray())
			l.Notify(n, data);
	}
}
