// Stand-in for the Google Analytics plugin and its service: hits are queued, and Dispatch
// "sends" them by logging each one and keeping it as sent, for the host to read.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics {
	/// <summary>The one tracker; the host may put a new one in its place.</summary>
	public static GoogleAnalytics instance = new GoogleAnalytics ();

	private readonly List<GAHit> queue = new List<GAHit> ();

	public readonly List<GAHit> Sent = new List<GAHit> ();

	public void Add (GAHit hit) {
		queue.Add (hit);
	}

	public void Dispatch () {
		foreach (GAHit hit in queue) {
			Debug.Log ("Analytics hit sent: " + hit);
			Sent.Add (hit);
		}
		queue.Clear ();
	}
}

public abstract class GAHit {
}

/// <summary>A level hit: the name of the scene loaded when it is made.</summary>
public class GALevel : GAHit {
	public readonly string level = Application.loadedLevelName;

	public override string ToString () {
		return "level " + level;
	}
}

public class GAEvent : GAHit {
	public readonly string category, action, label;

	public GAEvent (string category, string action, string label) {
		this.category = category;
		this.action = action;
		this.label = label;
	}

	public override string ToString () {
		return "event " + category + " / " + action + " / " + label;
	}
}
