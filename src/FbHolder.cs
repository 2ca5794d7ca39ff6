using UnityEngine;

/// <summary>
/// The game's side of Facebook: logs in and posts scores for the stored user.
/// </summary>
public class FbHolder
{
	public void LoginButtonClick()
	{
		FB.Login(OnLoggedIn);
	}

	void OnLoggedIn(string userId)
	{
		PlayerPrefs.SetString("checkFaceBookLogin", "facebookLoginOK");
		PlayerPrefs.SetString("facebookUserId", userId);
		Constants.isFbLoggedIn = true;
	}

	public void SetScore(int score)
	{
		if (PlayerPrefs.GetString("checkFaceBookLogin").Equals("facebookLoginOK"))
		{
			FB.PostScore(PlayerPrefs.GetString("facebookUserId"), score);
		}
	}

	public void SetSavedScore(string userId)
	{
		FB.PostScore(userId, int.Parse(PlayerPrefs.GetString("scoreSavedPoints")));
	}
}
