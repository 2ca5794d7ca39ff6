using UnityEngine;

/// <summary>
/// Facebook at game over: the login dialog's flag and sharing the score.
/// </summary>
public class GameOverFbHolder : FbHolder
{
	public static bool isActiveFbLoginObject;

	public void ShareScoreOnFaceBook(int score, string text)
	{
		FB.Feed(PlayerPrefs.GetString("facebookUserId"), score.ToString() + text);
	}
}
