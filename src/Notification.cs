/*
 * Message passed between components: the component that sent it, its name, and an optional data
 * payload that is null unless given.
 */
using UnityEngine;

public class Notification
{
	public Component sender;
	public string name;
	public object data;
	
	public Notification(Component aSender, string aName) {
		sender = aSender;
		name = aName;
		data = null;
	}
	
	public Notification(Component aSender, string aName, object aData) {
		sender = aSender;
		name = aName;
		data = aData;
	}
}
