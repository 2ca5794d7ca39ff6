/*
 * Starts each scene for three seconds expecting no script error, and checks that the first launch
 * seeds the currency and star prefs while a later launch leaves every pref unchanged.
 */
using Xunit;

public class StartTests : Play
{
	[Theory]
	[InlineData("MenuScene")]
	[InlineData("GameScene")]
	[InlineData("ShopScene")]
	[InlineData("StoreExample")]
	public void EachSceneStartsAndRunsWithoutAnError(string scene)
	{
		Run("scene " + scene, "wait 3");
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void FirstLaunchSeedsThePrefsAndASecondChangesNone()
	{
		Run("wait 0.1");
		Assert.Equal("firstTimeOk", Prefs("checkFirstTime"));
		Assert.Equal(("300", "3", "1500", "1500", "13"), (Prefs("coinsSaved"), Prefs("savedDiamonds"), Prefs("appleSavedPoints"), Prefs("bananaSavedPoints"), Prefs("savedStars")));
		// A zero high score shows padded to five digits.
		Assert.Equal(("00000", "300"), (Text("HighScore"), Text("Coins")));
		var before = string.Join(" ", UnityEngine.PlayerPrefs.All());
		Run("scene MenuScene", "wait 0.1");
		Assert.Equal(before, string.Join(" ", UnityEngine.PlayerPrefs.All()));
	}
}
