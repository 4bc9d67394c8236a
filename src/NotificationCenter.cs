using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One center for the whole game, kept across scene loads. A post calls, on each observer
/// registered under its name and in the order they registered, the observer's own method of that
/// name with the Notification. Observers destroyed since they registered are dropped.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;

	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>> ();

	public static NotificationCenter DefaultCenter () {
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter ();
		}
		return defaultCenter;
	}

	public void AddObserver (Component observer, string name) {
		if (!observers.ContainsKey (name)) {
			observers [name] = new List<Component> ();
		}
		observers [name].Add (observer);
	}

	public void PostNotification (Component sender, string name) {
		PostNotification (sender, name, null);
	}

	public void PostNotification (Component sender, string name, object data) {
		if (!observers.ContainsKey (name)) {
			return;
		}
		observers [name].RemoveAll (observer => observer == null);

		Notification notification = new Notification (sender, name, data);
		foreach (Component observer in observers [name].ToArray ()) {
			// An earlier observer may have destroyed this one during the same post.
			if (observer != null) {
				MethodInfo method = observer.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method.Invoke (observer, new object[] { notification });
			}
		}
	}
}

public class Notification {

	public Component sender;
	public string name;
	/// <summary>
	/// What the sender hands on, such as the boxed int of IncreaseScore; null when nothing is sent.
	/// </summary>
	public object data;

	public Notification (Component sender, string name, object data) {
		this.sender = sender;
		this.name = name;
		this.data = data;
	}
}
