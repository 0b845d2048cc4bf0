using System.Collections.Generic;

public static class NotificationCenter {
	static Dictionary<Notification, List<IEventListener>> listeners = new Dictionary<Notification, List<IEventListener>>();

	static List<IEventListener> Listeners(Notification n){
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
	/// Listeners may remove themselves or others while being notified; a removed one is skipped.
	/// </summary>
	public static void Post(Notification n, object data){
		var current = Listeners(n);
		foreach(var l in current.ToArray())
			if(current.Contains(l))
				l.Notify(n, data);
	}
}
