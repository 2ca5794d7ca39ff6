/*
 * Checks the Facebook flow through the FB stub: logging in from the menu and at game over, posting
 * scores, the share dialog and the friend whose score the player is shown next to. Each test
 * drives the game with the Play base class's command strings and checks prefs, texts and which
 * objects are shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FacebookTests : Play
{
	/// <summary>
	/// Asks FB for the scores and runs one frame. The result stays null if the callback has not run
	/// by the end of that frame.
	/// </summary>
	static List<(string id, string name, int score)> Scores()
	{
		List<(string id, string name, int score)> scores = null;
		FB.GetScores(list => scores = list);
		Engine.Frame();
		return scores;
	}

	[Fact]
	public void LoggingInFromTheMenuIsStoredAndHidesTheButtonAndThePopupForGood()
	{
		Run("tap FacebookButton", "wait 0.1");
		Assert.Equal(("facebookLoginOK", FB.UserId), (Prefs("checkFaceBookLogin"), Prefs("facebookUserId")));
		Assert.False(Shown("FacebookButton"));
		// Clearing all prefs drops the stored login. With only demoCheck set, the reloaded menu is
		// expected to show the popup and the button again.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("demoCheck", "demoFinished");
		Run("scene MenuScene");
		Assert.True(Shown("LoginPopup") && Shown("FacebookButton"));
		Run("press MenuController.ClickOnLoginButton");
		Assert.True(!Shown("LoginPopup") && !Shown("FacebookButton") && Prefs("checkFaceBookLogin") == "facebookLoginOK");
		Run("scene MenuScene", "wait 0.1");
		Assert.False(Shown("LoginPopup") || Shown("FacebookButton"));
	}

	[Fact]
	public void LoggingInAtGameOverHidesTheDialogAndRefreshesTheTotals()
	{
		PlayerPrefs.SetString("scoreSavedPoints", "9999");
		StartRun();
		Run("wait 1");
		Die();
		// Coins are set only after the game is over, so a TotalCoins of 777 shows that the totals
		// were read again after logging in.
		PlayerPrefs.SetString("coinsSaved", "777");
		Run("press GameOver.ClickOnLoginButtonDialog");
		Assert.True(!Shown("GameOverLogin") && Prefs("checkFaceBookLogin") == "facebookLoginOK" && Text("TotalCoins") == "777");
		PlayerPrefs.SetString("checkFaceBookLogin", "facebookLoginNotOK");
		Run("press GameOver.ClickOnLoginButton");
		Assert.Equal("facebookLoginOK", Prefs("checkFaceBookLogin"));
	}

	[Fact]
	public void HighScoresArePostedOnlyWhenLoggedInAndAgainWhenTheNetworkIsBack()
	{
		PlayerPrefs.SetString("scoreSavedPoints", "9999");
		StartRun();
		Run("wait 1");
		Die();
		// The stored score is lowered to 10 before the second run, whose 40 is the score expected
		// to be posted after it dies. Before that death nothing is posted.
		PlayerPrefs.SetString("scoreSavedPoints", "10");
		Run("press GameOver.ClickOnLoginButtonDialog", "press GameOver.ClickOnPlayButton", "wait 8");
		Assert.Empty(Scores());
		Die();
		Assert.Equal(new[] { (FB.UserId, FB.UserName, 40) }, Scores());
		PlayerPrefs.SetString("scoreSavedPoints", "99");
		// The 99 is expected to be posted only after the network is set online and the menu is
		// loaded again.
		Run("scene MenuScene", "online", "scene MenuScene", "wait 0.1");
		Assert.Equal(99, Scores()[0].score);
	}

	[Fact]
	public void TheShareDialogPostsTheScoreOrClosesWithoutPosting()
	{
		Run("tap FacebookButton");
		StartRun();
		Run("wait 5", "touch Cutter", "wait 4.5", "tap HighScoreContinue");
		Assert.True(Shown("ShareDialog") && Shown("HighScoreScreen"));
		Run("press HighScoreController.ClickOnShareButton", "tap HighScoreContinue");
		Assert.Equal(new[] { "25" }, FB.Posts);
		Assert.True(Shown("GameOverScreen"));
		Run("press GameOver.ClickOnPlayButton", "wait 8", "touch Cutter", "wait 4.5");
		Assert.True(Shown("ShareDialog"));
		Run("press HighScoreController.ClickOnCrossButton", "tap HighScoreContinue");
		Assert.True(!Shown("ShareDialog") && Shown("GameOverScreen"));
		Run("press GameOver.ClickOnPlayButton", "wait 10", "touch Cutter", "wait 4.5");
		Assert.True(Shown("ShareDialog"));
		// Leaving the third dialog with back posts nothing, so FB.Posts still holds the single 25.
		Run("back");
		Assert.True(!Shown("ShareDialog") && Shown("HighScoreScreen"));
		Assert.Single(FB.Posts);
	}

	[Fact]
	public void TheFriendToBeatIsTheLowestScoreStillAboveThePlayersUntilAllArePassed()
	{
		Run("online", "tap FacebookButton");
		FB.PostScore("friend-a", 20);
		FB.PostScore("friend-b", 40);
		FB.PostScore("friend-c", 20);
		StartRun();
		// The friends' scores come back highest first. UserScore shows 20 at 1 s, then 40 by 4.2 s
		// once 20 is passed. By 8.2 s it shows the player's own score and avatar.
		Assert.Equal(new[] { "40", "20", "20" }, Constants.userScoreList.ConvertAll(user => user.Score));
		Run("wait 1");
		Assert.Equal("20", Text("UserScore"));
		Run("wait 3.2");
		Assert.Equal("40", Text("UserScore"));
		Run("wait 4");
		Assert.Equal(Text("Score"), Text("UserScore"));
		Assert.Same(MonkeyController.meAvatar, Get<UnityEngine.UI.Image>("UserAvatar").sprite);
	}
}
