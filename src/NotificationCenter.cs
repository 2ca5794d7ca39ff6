using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The one event bus: observers register once per notification name and get each posted
/// notification through SendMessage on their game object.
/// </summary>
public class NotificationCenter
{
	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter() {
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public void AddObserver(Component observer, string name) {
		if (!notifications.ContainsKey(name)) {
			notifications[name] = new List<Component>();
		}
		if (!notifications[name].Contains(observer)) {
			notifications[name].Add(observer);
		}
	}

	public void PostNotification(Component aSender, string aName) {
		PostNotification(aSender, aName, null);
	}

	public void PostNotification(Component aSender, string aName, object aData) {
		if (!notifications.ContainsKey(aName)) {
			return;
		}
		// Observers that were destroyed are dropped.
		notifications[aName].RemoveAll(observer => observer == null);
		Notification notification = new Notification(aSender, aName, aData);
		foreach (Component observer in notifications[aName].ToArray()) {
			observer.gameObject.SendMessage(aName, notification);
		}
	}
}
