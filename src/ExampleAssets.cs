using UnityEngine;
using Soomla.Store;

/*
 * Setting the In app Purchase Items
 * 
 */
public class ExampleAssets : IStoreAssets {
	
	/// <summary>
	/// These strings have to match the item ids passed to the currency constructors below, or packs
	/// credit an unknown currency.
	/// </summary>
	public const string COINS_CURRENCY_ID = "coins_currency";
	public const string DIAMONDS_CURRENCY_ID = "diamonds_currency";
	
	public static VirtualCurrency CURRENCY_COINS = new VirtualCurrency(
		"Coins",										// name
		"",												// description
		"coins_currency"								// item id
		);
	
	public static VirtualCurrency CURRENCY_DIAMONDS = new VirtualCurrency(
		"Diamonds",										// name
		"",												// description
		"diamonds_currency"								// item id
		);

	/// <summary>
	/// The item id is also used as the market product id, so it has to match the one set up in the
	/// store console as written.
	/// </summary>
	public static VirtualCurrencyPack FIVE_HUNDREAD_COINS = new VirtualCurrencyPack(
		"Buy 500 coins.",								// name
		"Buy 500 coins and enjoy the game",				// description
		"conis.five.hundread",							// item id
		500,											// number of currencies in the pack
		COINS_CURRENCY_ID,								// the currency associated with this pack
		new PurchaseWithMarket(
			"conis.five.hundread",
			0.99)
		);
	public static VirtualCurrencyPack ONE_THOUSAND_COINS = new VirtualCurrencyPack(
		"Buy 1000 coins.",								// name
		"Buy 1000 coins and enjoy the game.",			// description
		"coins.one.thousand",							// item id
		1000,											// number of currencies in the pack
		COINS_CURRENCY_ID,								// the currency associated with this pack
		new PurchaseWithMarket(
			"coins.one.thousand",
			1.99)
		);
	public static VirtualCurrencyPack TWO_THOUSAND_AND_FIVE_HUNDREAD= new VirtualCurrencyPack(
		"Buy 2.500 coins",								// name
		"Buy 2.500 coins and enjoy the game.",			// description
		"coins.two.thousand.and.five.hundread",			// item id
		2500,											// number of currencies in the pack
		COINS_CURRENCY_ID,								// the currency associated with this pack
		new PurchaseWithMarket(
			"coins.two.thousand.and.five.hundread",
			2.99)
		);
	public static VirtualCurrencyPack COINS_SUPER_OFFER= new VirtualCurrencyPack(
		"Super mega offer",								// name
		"Super mega offer to buy 20,000 coins and enjoy the game.",			// description
		"coins.twenty.thousand",						// item id
		20000,											// number of currencies in the pack
		COINS_CURRENCY_ID,								// the currency associated with this pack
		new PurchaseWithMarket(
			"coins.twenty.thousand",
			9.99)
		);
	/// <summary>
	/// Diamonds cost much more per unit than coins; 100 diamonds is 22.99.
	/// </summary>
	public static VirtualCurrencyPack TWENTY_DIAMONDS= new VirtualCurrencyPack(
		"Buy 20 diamonds",								// name
		"Buy 20 diamonds and make a high score.",		// description
		"diamonds.twenty",								// item id
		20,												// number of currencies in the pack
		DIAMONDS_CURRENCY_ID,							// the currency associated with this pack
		new PurchaseWithMarket(
			"diamonds.twenty",
			2.99)
		);
	public static VirtualCurrencyPack FIFTY_DIAMONDS = new VirtualCurrencyPack(
		"Buy 50 diamonds",							// name
		"Buy 50 diamonds and make a high score.",	// description
		"diamonds.fifty",							// item id
		50,											// number of currencies in the pack
		DIAMONDS_CURRENCY_ID,						// the currency associated with this pack
		new PurchaseWithMarket(
			"diamonds.fifty",
			5.99)
		);
	public static VirtualCurrencyPack HUNDREAD_DIAMONDS= new VirtualCurrencyPack(
		"Super offer for diamonds",					// name
		"Super mega offer to buy 100 diamonds and make the highest score.",	// description
		"diamonds.hundread",							// item id
		100,											// number of currencies in the pack
		DIAMONDS_CURRENCY_ID,						// the currency associated with this pack
		new PurchaseWithMarket(
			"diamonds.hundread",
			22.99)
		);

	public const string TURN_GREEN_PRODUCT_ID = "com.examplegames.soomlaiaptutorial.turngreen";
	
	/// <summary>
	/// Soomla compares this version against stored metadata; raise it when the catalogue changes.
	/// </summary>
	public int GetVersion() {
		return 0;
	}
	
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{CURRENCY_COINS, CURRENCY_DIAMONDS};
	}
	
	/// <summary>
	/// No goods are defined, so purchases of "turn_green_item_id" elsewhere do not match any item
	/// here.
	/// </summary>
	public VirtualGood[] GetGoods() {
		return new VirtualGood[] {};
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] {FIVE_HUNDREAD_COINS, ONE_THOUSAND_COINS,TWO_THOUSAND_AND_FIVE_HUNDREAD,COINS_SUPER_OFFER,TWENTY_DIAMONDS,FIFTY_DIAMONDS,HUNDREAD_DIAMONDS};
	}
	
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}
}
