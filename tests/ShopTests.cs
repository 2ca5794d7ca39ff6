/*
 * Opens the shop scene with chosen coin and upgrade prefs and checks how fruit, coins and diamonds
 * are spent and how upgrade levels and prices move. It also checks how store packs behave with the
 * market unpaid and then paid, and how the store example logs, restores and restarts. OpenShop
 * sets the coins before the shop icon is tapped, so the scene reads them on load.
 */
using Soomla.Store;
using StartApp;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	static void OpenShop(string coins)
	{
		PlayerPrefs.SetString("coinsSaved", coins);
		Run("tap ShopIcon", "wait 0.1");
	}

	[Fact]
	public void OpeningTheShopShowsTotalsUpgradePricesAndSlidersAndAnAd()
	{
		PlayerPrefs.SetString("starPowerUpgradeLevel", "3");
		PlayerPrefs.SetString("jumpPowerUpgradeLevel", "5");
		OpenShop("300");
		// The launch defaults show as 3 diamonds and 13 stars, and opening the shop shows one ad.
		Assert.Equal(("300", "3", "13"), (Text("Coins"), Text("Diamonds"), Text("SavedStars")));
		// Level 3 shows 3000 with the slider at 0.6, and level 5 shows 5000 with the slider at 1.
		Assert.Equal(("3000", "5000"), (Text("StarUpgradePrice"), Text("JumpUpgradePrice")));
		Assert.Equal((0.6f, 1f), (Get<UnityEngine.UI.Slider>("StarUpgradeSlider").value, Get<UnityEngine.UI.Slider>("JumpUpgradeSlider").value));
		Assert.False(Shown("DialogApple") || Shown("DialogBanana") || Shown("DialogCoins"));
		Assert.Equal(1, StartAppWrapper.adsShown);
	}

	[Fact]
	public void FruitIsExchangedForCoinsOnlyWhenThereIsEnough()
	{
		PlayerPrefs.SetString("appleSavedPoints", "3000");
		OpenShop("300");
		Run("press BuySceneController.BuyButtonClick 7", "press BuySceneController.BuyButtonClick 8");
		// Packs 7 and 8 together take all 3000 apples and raise coins from 300 to 550; a third try
		// opens the apple dialog and changes nothing.
		Assert.Equal(("550", "0"), (Prefs("coinsSaved"), Prefs("appleSavedPoints")));
		Run("press BuySceneController.BuyButtonClick 7");
		Assert.True(Shown("DialogApple") && Prefs("appleSavedPoints") == "0");
		Run("press BuySceneController.BuyButtonClick 10");
		// Pack 10 needs more than the seeded 1500 bananas, while pack 9 takes 1000 of them for 100
		// coins.
		Assert.True(Shown("DialogBanana") && Prefs("bananaSavedPoints") == "1500");
		Run("press BuySceneController.BuyButtonClick 9");
		Assert.Equal(("650", "650", "500"), (Text("Coins"), Prefs("coinsSaved"), Prefs("bananaSavedPoints")));
	}

	[Fact]
	public void CoinsBuyAStarWhenThereAreEnough()
	{
		OpenShop("300");
		Run("press BuySceneController.ClickOnBuyStarButton");
		// A star costs 250 coins: 300 leaves 50 and 13 stars become 14, and with 50 left the next
		// try opens the coin dialog.
		Assert.Equal(("50", "14", "14"), (Prefs("coinsSaved"), Prefs("savedStars"), Text("SavedStars")));
		Run("press BuySceneController.ClickOnBuyStarButton");
		Assert.True(Shown("DialogCoins") && Prefs("savedStars") == "14");
	}

	[Fact]
	public void UpgradesCostTheirLevelsPriceAndMoveToTheNextLevel()
	{
		PlayerPrefs.SetString("jumpPowerUpgradeLevel", "4");
		OpenShop("6000");
		Run("press BuySceneController.ClickOnUpgradeButton 0", "press BuySceneController.ClickOnUpgradeButton 1");
		// Both upgrades together cost 5250 of the 6000 coins, leaving 750.
		Assert.Equal(("1", "5", "750", "5000"), (Prefs("starPowerUpgradeLevel"), Prefs("jumpPowerUpgradeLevel"), Text("StarUpgradePrice"), Text("JumpUpgradePrice")));
		Assert.Equal((0.1f, 1f), (Get<UnityEngine.UI.Slider>("StarUpgradeSlider").value, Get<UnityEngine.UI.Slider>("JumpUpgradeSlider").value));
		Assert.Equal("750", Prefs("coinsSaved"));
		Run("press BuySceneController.ClickOnUpgradeButton 1");
		// Level 5 is the top, so another jump upgrade keeps both the level and the coins.
		Assert.Equal(("5", "750"), (Prefs("jumpPowerUpgradeLevel"), Prefs("coinsSaved")));
		Run("press BuySceneController.ClickOnUpgradeButton 0", "press BuySceneController.ClickOnUpgradeButton 0");
		// The star upgrade from level 1 costs 750 and spends all the coins; the next one opens the
		// coin dialog.
		Assert.True(Shown("DialogCoins") && Prefs("starPowerUpgradeLevel") == "2" && Prefs("coinsSaved") == "0");
	}

	[Fact]
	public void UnpaidPacksAreCancelledAndPaidOnesCreditTheirCoinsOrDiamonds()
	{
		OpenShop("300");
		Run("press BuySceneController.ClickOnHomeButton", "wait 0.1");
		OpenShop("300");
		for (int pack = 0; pack <= 6; pack++) Run("press BuySceneController.BuyButtonClick " + pack);
		Run("press BuySceneController.ClickOnDialogBuyButton DialogCoins");
		Assert.Equal(("300", "3"), (Prefs("coinsSaved"), Prefs("savedDiamonds")));
		// Unpaid, the seven packs and the dialog's buy give eight cancellations, and coins and
		// diamonds stay put.
		Assert.Equal(8, Engine.Lines.FindAll(l => l.Contains("cancelled, unpaid")).Count);
		Assert.Equal(2, Engine.Lines.FindAll(l => l == "Buy unsuccessfull").Count);
		SoomlaStore.MarketPays = true;
		for (int pack = 0; pack <= 6; pack++) Run("press BuySceneController.BuyButtonClick " + pack);
		// Once paid, the seven packs add 24000 coins and 170 diamonds, and the dialog's buy adds
		// 500 more coins.
		Assert.Equal(("24300", "173", "173"), (Prefs("coinsSaved"), Prefs("savedDiamonds"), Text("Diamonds")));
		Run("press BuySceneController.ClickOnDialogBuyButton DialogCoins");
		Assert.True(Prefs("coinsSaved") == "24800" && !Shown("DialogCoins"));
		Run("press BuySceneController.ClickOnRestorePurchase");
		Assert.Contains("[store: nothing to restore]", Engine.Lines);
	}

	[Fact]
	public void TheShopLeadsHomeOrToAGameAndItsDialogsClose()
	{
		OpenShop("0");
		Run("press BuySceneController.ClickOnBuyStarButton", "press BuySceneController.ClickOnDialogOkButton");
		Assert.False(Shown("DialogCoins"));
		Run("press BuySceneController.ClickOnBuyStarButton", "press BuySceneController.ClickOnDialogCancelButton");
		Assert.False(Shown("DialogCoins"));
		Run("press BuySceneController.BuyButtonClick 10", "press BuySceneController.DestroyDialog DialogBanana");
		Assert.False(Shown("DialogBanana"));
		Run("press BuySceneController.ClickOnPlayButton");
		Assert.Equal(1, Application.loadedLevel);
		Run("scene ShopScene", "press BuySceneController.ClickOnHomeButton");
		Assert.Equal(0, Application.loadedLevel);
		Run("scene ShopScene", "back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheStoreExampleLogsAFailedBuyRestoresRestartsAndPollsOwnership()
	{
		Run("scene StoreExample", "wait 2.1");
		// Within 2.1 seconds, two lines reading 0 are logged.
		Assert.Equal(2, Engine.Lines.FindAll(l => l == "0").Count);
		Run("gui Make green?", "gui Restore Purchases");
		Assert.Contains("SOOMLA/UNITYvirtual item not found: turn_green_item_id", Engine.Lines);
		Assert.Contains("[store: nothing to restore]", Engine.Lines);
		Run("gui Restart");
		// Restart loads the scene again, so the load line appears twice.
		Assert.Equal(2, Engine.Lines.FindAll(l => l == "[load StoreExample]").Count);
	}

	[Fact]
	public void BackInTheStoreExampleQuitsAsNoAdIsOpen()
	{
		Run("scene StoreExample", "back");
		Assert.True(Engine.Quit);
	}
}
