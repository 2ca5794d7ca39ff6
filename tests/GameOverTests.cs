/*
 * Checks the end of a run: which screen shows after a death, the stored fruit, coin and diamond
 * totals, and the timing of the high-score screen. It also checks the ads counted by
 * StartAppWrapper and the levels that the shop buttons load.
 */
using StartApp;
using UnityEngine;
using Xunit;

public class GameOverTests : Play
{
	[Fact]
	public void GameOverShowsTheHighScoreScreenOnlyForARunThatBeatsTheStoredScore()
	{
		StartRun();
		Run("wait 5");
		// With no stored score set here, the first death is expected to show the high-score
		// screen. The second, after a run of just 1 s, is expected to show the plain game-over
		// screen.
		Die();
		Assert.True(Shown("HighScoreScreen") && !Shown("GameOverScreen") && !Shown("GiftScreen"));
		Run("wait 1", "tap HighScoreContinue", "press GameOver.ClickOnCrossButton", "press GameOver.ClickOnPlayButton", "wait 1");
		Die();
		Assert.True(Shown("GameOverScreen") && !Shown("HighScoreScreen") && !Shown("GiftScreen"));
		Run("tap ShopIcon");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheFirstGameOverWithNoStoredFruitStoresTheRunsFruitOnce()
	{
		// Prefs are cleared, so no fruit is stored before the run. One apple and one banana then
		// give stored values of 1.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("checkFirstTime", "firstTimeOk");
		PlayerPrefs.SetString("scoreSavedPoints", "9999");
		StartRun();
		Run("wait 8", "touch Apple", "touch Banana");
		Die();
		Run("wait 1");
		Assert.Equal(("1", "1", "1"), (Prefs("appleSavedPoints"), Prefs("bananaSavedPoints"), Text("TotalApples")));
	}

	[Fact]
	public void AGiftGivesCoinsOrADiamondCountedUpFromTheirOwnStoredTotals()
	{
		PlayerPrefs.SetString("scoreSavedPoints", "9999");
		StartRun();
		// Coins are expected at 300 plus the gift's points, and diamonds at 3 plus them. The
		// diamond comes from a second run that lasts 80 s after the gift rather than 45.
		Run("wait 21", "touch Gift(Clone)", "wait 45");
		Die();
		Assert.True(Shown("GiftScreen") && !Shown("Continue"));
		Run("tap GiftBox", "wait 1.9");
		Assert.False(Shown("Continue"));
		Run("wait 6");
		Assert.True(Shown("Continue") && Constants.giftName == "Coin");
		Assert.Equal((300 + Constants.lastGiftPoints).ToString(), Text("GiftTotal"));
		Run("tap Continue", "wait 0.1");
		Assert.True(Shown("GameOverScreen"));
		Assert.Equal((300 + Constants.lastGiftPoints).ToString(), Prefs("coinsSaved"));
		Run("press GameOver.ClickOnCrossButton", "press GameOver.ClickOnPlayButton", "wait 21", "touch Gift(Clone)", "wait 80");
		Die();
		Run("tap GiftBox", "wait 3", "tap Continue", "wait 0.1");
		Assert.Equal("Diamond", Constants.giftName);
		Assert.Equal((3 + Constants.lastGiftPoints).ToString(), Prefs("savedDiamonds"));
	}

	[Fact]
	public void TheHighScoreScreenShowsTheScoreAndLaterItsContinueButton()
	{
		StartRun();
		// Three seconds after the cutter touch the continue button is still hidden. It can be
		// tapped 1.5 s later, and the 25 is then stored.
		Run("wait 5", "touch Cutter", "wait 3");
		Assert.True(Shown("HighScoreScreen") && !Shown("HighScoreContinue"));
		Assert.Equal("25", Text("HighScoreValue"));
		Run("wait 1.5", "tap HighScoreContinue");
		Assert.True(Shown("GameOverScreen") && !Shown("HighScoreScreen"));
		Assert.Equal("25", Prefs("scoreSavedPoints"));
	}

	[Fact]
	public void TheGameOverScreenCountsUpAndStoresTheTotalsWithAnAdEverySecondTimeAndALoginDialog()
	{
		PlayerPrefs.SetString("scoreSavedPoints", "9999");
		StartRun();
		Run("wait 8", "touch Apple", "touch Banana");
		Die();
		Assert.True(Shown("GameOverScreen") && Shown("GameOverLogin"));
		// One apple and one banana raise each stored total to 1501. The stored 9999 is kept, since
		// the run made only 40. Over the three deaths the ad count goes 1, 1, then 2.
		Assert.Equal(("1", "1", "40", "1501"), (Text("RunApples"), Text("RunBananas"), Text("RunScore"), Text("TotalApples")));
		Assert.Equal(("1501", "1501", "9999"), (Prefs("appleSavedPoints"), Prefs("bananaSavedPoints"), Prefs("scoreSavedPoints")));
		Assert.Equal(1, StartAppWrapper.adsShown);
		Run("press GameOver.ClickOnShopButton");
		Assert.Equal(1, Application.loadedLevel);
		Run("back");
		Assert.False(Shown("GameOverLogin"));
		Run("press GameOver.ClickOnPlayButton", "wait 1");
		Die();
		Assert.Equal(1, StartAppWrapper.adsShown);
		Run("press GameOver.ClickOnCrossButton", "tap PlayAgain", "wait 1");
		Die();
		Assert.Equal(2, StartAppWrapper.adsShown);
		Run("press GameOver.ClickOnCrossButton", "press GameOver.ClickOnShopButton");
		Assert.Equal(2, Application.loadedLevel);
	}
}
