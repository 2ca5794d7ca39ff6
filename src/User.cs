/*
 * Data holder for a user: a name, an fbId, a score kept as a string, and an avatar sprite, each
 * exposed by a get/set property.
 */
using UnityEngine;
using System.Collections.Generic;

public class User  {

	string name;
	string fbId;
	string score;
	Sprite userAvatar;
	/// <summary>
	/// Not initialized here, so it stays null until assigned through UserInformationList.
	/// </summary>
	List<User> userInformationList;

	/// <summary>
	/// Leaves every field null.
	/// </summary>
	public User () {
	}

	public User (string name, string fbId, string score, Sprite userAvatar) {
		this.name = name;
		this.fbId = fbId;
		this.score = score;
		this.userAvatar = userAvatar;
	}

	public Sprite UserAvatar {
		get {
			return this.userAvatar;
		}
		set {
			userAvatar = value;
		}
	}

	public List<User> UserInformationList {
		get {
			return this.userInformationList;
		}
		set {
			userInformationList = value;
		}
	}
	
	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}
	public string FbId
	{
		get
		{
			return fbId;
		}
		set
		{
			fbId = value;
		}
	}
	public string Score
	{
		get
		{
			return score;
		}
		set
		{
			score = value;
		}
	}
}
