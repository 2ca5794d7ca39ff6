using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Facebook during a run: when logged in, loads the kept scores as the friends to beat.
/// </summary>
public class MonkeyFbHolder : FbHolder
{
	public bool CheckFbLogin()
	{
		if (!PlayerPrefs.GetString("checkFaceBookLogin").Equals("facebookLoginOK"))
		{
			return false;
		}
		FB.GetScores(OnScores);
		return true;
	}

	// The scores come highest first.
	void OnScores(List<(string id, string name, int score)> scores)
	{
		List<User> users = new List<User>();
		foreach (var score in scores)
		{
			users.Add(new User(score.name, score.id, score.score.ToString(), new Sprite()));
		}
		Constants.userScoreList = users;
		MonkeyController.meAvatar = new Sprite();
	}
}
