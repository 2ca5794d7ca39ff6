/*
 * Drives the menu scene through the shared Play harness and checks which prefs it reads and
 * writes, which level it loads, and how the back key passes through the login and rating popups
 * before quitting.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ALaterLaunchShowsTheStoredHighScoreAndCoins()
	{
		PlayerPrefs.SetString("scoreSavedPoints", "120");
		PlayerPrefs.SetString("coinsSaved", "450");
		Run("scene MenuScene");
		Assert.Equal(("120", "450"), (Text("HighScore"), Text("Coins")));
	}

	[Fact]
	public void PlayResetsTheRunAndLoadsTheGameAndTheShopIconLoadsTheShop()
	{
		Constants.isGameOver = true;
		Run("tap Play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Constants.isGameOver);
		Run("scene MenuScene", "tap ShopIcon");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void AnOfflineStartIsStoredAndTheNextOnlineStartStoresTheNetworkBack()
	{
		// With no "online" command first, the start counts as offline.
		Run("wait 0.1");
		Assert.Equal("no_internet", Prefs("internetConnection"));
		Run("online", "scene MenuScene", "wait 0.1");
		Assert.Equal("yes_internet", Prefs("internetConnection"));
	}

	[Fact]
	public void BackClosesTheLoginPopupThenAsksForARatingAndQuitsOnceRated()
	{
		PlayerPrefs.SetString("demoCheck", "demoFinished");
		Run("scene MenuScene");
		Assert.True(Shown("LoginPopup"));
		Run("tap Play", "tap FacebookButton");
		// While the login popup is up, Play does not leave the menu, and the Facebook button only
		// records a failed login.
		Assert.True(Application.loadedLevel == 0 && Prefs("checkFaceBookLogin") == "facebookLoginNotOK");
		Run("back");
		Assert.False(Shown("LoginPopup"));
		Run("back");
		Assert.True(Shown("RatePopup"));
		// The shop icon is ignored while the rating popup is up, and rating later quits.
		Run("tap ShopIcon", "press MenuController.ClickOnRateLaterButton");
		Assert.True(Application.loadedLevel == 0 && !Shown("RatePopup") && Engine.Quit);
		Engine.Quit = false;
		Run("scene MenuScene", "back", "press MenuController.ClickOnRateOkButton");
		Assert.True(!Shown("RatePopup") && Prefs("checkRateApp") == "rateAppOK" && Engine.Lines.Exists(l => l.StartsWith("[open https://")));
		Assert.False(Engine.Quit);
		Run("back");
		Assert.True(Engine.Quit);
	}
}
