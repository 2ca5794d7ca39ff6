/*
 * Runs the shop scene. On Start it loads saved coins, diamonds, fruit points, stars and the two
 * upgrade levels from PlayerPrefs, where every value is stored as a string, then fills the labels
 * and sliders, registers store event handlers and shows an ad. Button handlers spend or exchange
 * these counts and write each changed value straight back to PlayerPrefs and to its label.
 * Real-money buys start in StoreInventory.BuyItem, and the coins or diamonds are credited only
 * later, in onItemPurchased. OnDestroy removes the handlers that Start added.
 */
using Soomla;
using Soomla.Store;
using StartApp;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuySceneController : MonoBehaviour
{
    private const int MAX_POWER_LEVEL = 100;
    private const int MIN_POWER_LEVEL = 0;
    /// <summary>
    /// Cost in coins of one star in ClickOnBuyStarButton; getCoinsForPowerLevel also returns it for
    /// level 0 and for any level outside 0 to 5.
    /// </summary>
    private const int PRICE_FOR_BUY_A_STAR = 250;

    /// <summary>
    /// Warning panels for a player who lacks apples, bananas or coins for an action; Start hides
    /// all three.
    /// </summary>
    public GameObject dialogApple, dialogBanana, dialogCoins;
    public GameObject jumpSlider, starSlider; 
    public Text starUpgradeBuyLabel, jumpUpgradeBuyLabel, starPowerCounterLabel, coinsLabelObject, diamondLabelObject;

    /// <summary>
    /// Working copies of the saved counts. The button handlers write each change back to
    /// PlayerPrefs at once, so leaving the scene loses nothing already spent or earned.
    /// </summary>
    private int savedApple, savedBananas, savedCoins, starPowerLevel, jumpPowerLevel, savedStars, savedDiamonds, totalCoins,
        totalDiamonds, coinsToIncrease, diamondsToIncrease;

	// Use this for initialization
    void Start () 
    {
        // PlayerPrefs.GetString returns an empty string for a missing key, so this check separates
        // "never saved" from a stored number; a stored value that is not an integer would make
        // int.Parse throw.
        if (PlayerPrefs.GetString("coinsSaved").ToString() != string.Empty)
        {
            this.coinsLabelObject.text = PlayerPrefs.GetString("coinsSaved").ToString();
            this.coinsToIncrease = int.Parse(this.coinsLabelObject.text.ToString());
        }
        if (PlayerPrefs.GetString("savedDiamonds").ToString() != string.Empty)
        {
            this.diamondLabelObject.text = PlayerPrefs.GetString("savedDiamonds").ToString();
            this.diamondsToIncrease = int.Parse(this.diamondLabelObject.text.ToString());
        }
        // StoreEvents are static events, so the handlers attached here stay attached until
        // OnDestroy removes them; each time this scene starts they are added again.
        SoomlaStore.Initialize(new ExampleAssets());
        StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreIntitialized;
        StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
        StoreEvents.OnItemPurchased += onItemPurchased;
     
        // Saved diamonds
        if (PlayerPrefs.GetString("savedDiamonds").ToString() != string.Empty)
        {
            savedDiamonds = int.Parse(PlayerPrefs.GetString("savedDiamonds").ToString());
			
        }
        else
        {
            savedDiamonds = 0;
        }
        // Upgrade levels run from 0 to 5; both the price lookup and the slider mapping depend on
        // the levels read here.
        if (PlayerPrefs.GetString("starPowerUpgradeLevel").ToString() != string.Empty)
        { 
            this.starPowerLevel = int.Parse(PlayerPrefs.GetString("starPowerUpgradeLevel"));
        }
        else
        {
            this.starPowerLevel = 0;
        }
        if (PlayerPrefs.GetString("jumpPowerUpgradeLevel").ToString() != string.Empty)
        {
            this.jumpPowerLevel = int.Parse(PlayerPrefs.GetString("jumpPowerUpgradeLevel"));
        }
        else
        {
            this.jumpPowerLevel = 0;
        }
        if (PlayerPrefs.GetString("savedStars").ToString() != string.Empty)
        {
            this.savedStars = int.Parse(PlayerPrefs.GetString("savedStars").ToString());
        }
        else
        {
            this.savedStars = 0;
        }
        if (this.starPowerCounterLabel != null)
        {
            this.starPowerCounterLabel.text = this.savedStars.ToString();
        }
        // The sliders are optional in the scene; each one shows its level through the fixed
        // mapping in setLevelOfSlider.
        if (this.jumpSlider != null) 
        {
            this.setLevelOfSlider(this.jumpSlider.GetComponent<Slider>(), this.jumpPowerLevel);
        }
        if (this.starSlider != null)
        {
            this.setLevelOfSlider(this.starSlider.GetComponent<Slider>(), this.starPowerLevel);
        }
        // The buy labels show the price of the next upgrade step; for example, a saved star level
        // of 2 shows 1500.
        int price = getCoinsForPowerLevel(this.starPowerLevel);
        if (this.starUpgradeBuyLabel != null) 
        {
            this.starUpgradeBuyLabel.text = price.ToString();
         }
        price = getCoinsForPowerLevel(this.jumpPowerLevel);
            if (this.jumpUpgradeBuyLabel != null) 
        {
            this.jumpUpgradeBuyLabel.text = price.ToString();
            }
        // The three warning dialogs start hidden and are opened only when a purchase or an
        // exchange below lacks funds.
        if (this.dialogApple != null) 
        {
            this.dialogApple.SetActive(false);
         }
         if(this.dialogBanana != null) 
        {
            this.dialogBanana.SetActive(false);
        }
        if (this.dialogCoins != null) 
        {
            this.dialogCoins.SetActive(false);
         }
        // Fruit points are what cases 7 to 10 of BuyButtonClick exchange for coins.
        if (PlayerPrefs.GetString("appleSavedPoints") != string.Empty)
        {
            savedApple = int.Parse(PlayerPrefs.GetString("appleSavedPoints"));
        }
        else 
        {
            savedApple = 0;
        }
        if (PlayerPrefs.GetString("bananaSavedPoints") != string.Empty)
        {
            savedBananas = int.Parse(PlayerPrefs.GetString("bananaSavedPoints"));
        }
        else
        {
            savedBananas = 0;
        }
        if (PlayerPrefs.GetString("coinsSaved") != string.Empty)
        {
            savedCoins = int.Parse(PlayerPrefs.GetString("coinsSaved"));
        }
        else 
        {
            savedCoins = 0;
        }

        // An ad is initialised and shown each time this scene starts.
        StartAppWrapper.init();
        StartAppWrapper.loadAd();
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
       
    }
  

    // Update is called once per frame
    void Update()
    {
        // On Android the back button arrives as KeyCode.Escape, so back returns to MenuScene; on
        // other platforms Escape does nothing here.
        if(Application.platform == RuntimePlatform.Android)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel("MenuScene");
            }
        }
    }

   /// <summary>
   /// itemNumber comes from the pressed button. Values 0 to 3 buy coin packs and 4 to 6 buy diamond
   /// packs with real money, 7 to 10 exchange fruit points for coins, and any other number does
   /// nothing. The real-money cases only start a purchase; the balance changes later in
   /// onItemPurchased.
   /// </summary>
   public void BuyButtonClick(int itemNumber)
    {
        switch (itemNumber)
        {
            case 0 :
                // A failed store call is logged and swallowed, so the shop keeps running and no
                // balance changes.
                try
                {
                    StoreInventory.BuyItem("conis.five.hundread");
                }
                catch (UnityException e)
                {
                    Debug.Log("Error on buy : " + e.Message);
                }
                break;
            case 1:
                try
                {
                    StoreInventory.BuyItem("coins.one.thousand");
                }
                catch (UnityException e)
                {
                    Debug.Log("Error on buy : " + e.Message); 
                }
                break;
            case 2:
                try
                {
                    StoreInventory.BuyItem("coins.two.thousand.and.five.hundread");
                }
                catch (UnityException e)
                {
                    Debug.Log("Error on buy : " + e.Message);
                }
                break;
            case 3:
                try
                {
                    StoreInventory.BuyItem("coins.twenty.thousand");
                }
                catch (UnityException e)
                {
                    Debug.Log("Error on buy : " + e.Message);
                }
                break;
            case 4 :
                try
                {
                    StoreInventory.BuyItem("diamonds.twenty");
                }
                catch (UnityException e)
                {
                    Debug.Log("Error on buy : " + e.Message);
                }
                break;
            case 5:
                try
                {
                    StoreInventory.BuyItem("diamonds.fifty");
                }
                catch (UnityException e)
                {
                    Debug.Log("Error on buy : " + e.Message);
                }
                break;
            case 6:
                try
                {
                    StoreInventory.BuyItem("diamonds.hundread");
                }
                catch (UnityException e)
                {
                    Debug.Log("Error on buy : " + e.Message);
                }
                break;
            // 1000 apples give 100 coins. With 1500 apples and 40 coins the player ends with 500
            // apples and 140 coins; below 1000 apples only the apple dialog opens and nothing is
            // spent.
            case 7:
                if (savedApple < 1000)
                {
                    this.dialogApple.SetActive(true);
                }
                else
                {
                    savedCoins = savedCoins + 100;
                    coinsLabelObject.text = savedCoins.ToString();
                    PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                    savedApple = savedApple - 1000;
                    PlayerPrefs.SetString("appleSavedPoints", savedApple.ToString()); 
                }
                break;
            // 2000 apples give 150 coins, with the same checks as case 7.
            case 8:
                if (savedApple < 2000)
                {
                    this.dialogApple.SetActive(true);
                }
                else
                {
                    savedCoins = savedCoins + 150;
                    coinsLabelObject.text = savedCoins.ToString();
                    PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                    savedApple = savedApple - 2000;
                    PlayerPrefs.SetString("appleSavedPoints", savedApple.ToString()); 
                }
                break;
            // The banana exchanges mirror cases 7 and 8 at the same rates, and they show the
            // banana dialog when the player is short.
            case 9:
                Debug.Log(itemNumber.ToString());
                if (savedBananas < 1000)
                {
                    this.dialogBanana.SetActive(true);
                }
                else
                {
                    savedCoins = savedCoins + 100;
                    coinsLabelObject.text = savedCoins.ToString();
                    PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                    savedBananas = savedBananas - 1000;
                    PlayerPrefs.SetString("bananaSavedPoints", savedBananas.ToString()); 
                }
                break;
            case 10:
                Debug.Log(itemNumber.ToString());
                if (savedBananas < 2000)
                {
                    this.dialogBanana.SetActive(true);
                }
                else
                {
                    savedCoins = savedCoins + 150;
                    coinsLabelObject.text = savedCoins.ToString();
                    PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                    savedBananas = savedBananas - 2000;
                    PlayerPrefs.SetString("bananaSavedPoints", savedBananas.ToString()); 
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Closing only hides the dialog, so the same object can be shown again later.
    /// </summary>
    public void DestroyDialog(GameObject dialog)
    {
        dialog.SetActive(false);
    }

    /// <summary>
    /// Returns the price of moving from powerLevel to the next level: 0 costs 250, 1 costs 750, 2
    /// costs 1500, 3 costs 3000, 4 and 5 cost 5000, and anything else costs 250. Level 5 still has
    /// a price, but ClickOnUpgradeButton never raises a level past 5.
    /// </summary>
    private int getCoinsForPowerLevel(int powerLevel)
    {
        switch (powerLevel)
        {
            case 0:
                return PRICE_FOR_BUY_A_STAR;
            case 1: 
                return 750;
            case 2:
                return 1500;
            case 3:
                return 3000;
            case 4:
                return 5000;
            case 5:
                return 5000;
            default:
            return PRICE_FOR_BUY_A_STAR;
        }


    }

    /// <summary>
    /// Each star costs 250 coins. With 600 coins, two clicks leave 100 coins and add two stars; a
    /// third click opens the coins dialog instead.
    /// </summary>
    public void ClickOnBuyStarButton()
    {
        if(this.savedCoins >= PRICE_FOR_BUY_A_STAR)
        {
            this.savedCoins = this.savedCoins - PRICE_FOR_BUY_A_STAR;
            PlayerPrefs.SetString("coinsSaved", this.savedCoins.ToString());
            this.coinsLabelObject.text = this.savedCoins.ToString();
            this.savedStars++;
            PlayerPrefs.SetString("savedStars", this.savedStars.ToString());
            this.starPowerCounterLabel.text = this.savedStars.ToString();
        }
        else
        {
            this.dialogCoins.SetActive(true);
        }
    }

    /// <summary>
    /// Ok and Cancel both only hide the coins dialog; ClickOnDialogBuyButton is the one that starts
    /// a purchase from it.
    /// </summary>
    public void ClickOnDialogOkButton()
    {
        this.dialogCoins.SetActive(false);
    }

    public void ClickOnDialogCancelButton()
    {
        this.dialogCoins.SetActive(false);
    }

    /// <summary>
    /// tag 0 upgrades star power and tag 1 upgrades jump power; other tags do nothing. The price is
    /// checked against the level field, while the level that gets raised is read again from
    /// PlayerPrefs; Start and this method keep the two equal.
    /// </summary>
    public void ClickOnUpgradeButton(int tag)
    {
        int lastLevelPower = 0;
        switch(tag)
        {
            case 0 :
                // Trace: at star level 2 with 2000 coins the price is 1500, so coins drop to 500,
                // the level becomes 3, the label shows the next price of 3000 and the slider moves
                // to 0.6.
                if(this.savedCoins >= getCoinsForPowerLevel(this.starPowerLevel))
                {

                    lastLevelPower = 0;
                    if (PlayerPrefs.GetString("starPowerUpgradeLevel").ToString() != String.Empty)
                    {
                        lastLevelPower = int.Parse(PlayerPrefs.GetString("starPowerUpgradeLevel"));
                    }
                    // At level 5 the upgrade stops, and nothing is charged or saved.
                    if (lastLevelPower < 5)
                    {
                        savedCoins = savedCoins - getCoinsForPowerLevel(this.starPowerLevel);
                        coinsLabelObject.text = savedCoins.ToString();
                        PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                        lastLevelPower++;
						starUpgradeBuyLabel.text = getCoinsForPowerLevel(lastLevelPower).ToString();
						
                        PlayerPrefs.SetString("starPowerUpgradeLevel", lastLevelPower.ToString());
                        // The field takes the value read back from PlayerPrefs, so it matches what
                        // is stored.
                        int levelPower = int.Parse(PlayerPrefs.GetString("starPowerUpgradeLevel"));
                        this.starPowerLevel = levelPower;
                        setLevelOfSlider(this.starSlider.GetComponent<Slider>(), levelPower);
                    }
                    }
                    else
                    {
                        // A player short of coins sees the dialog only below level 5; at level 5,
                        // having too few coins for the 5000 price makes the click do nothing.
                        if (this.starPowerLevel < 5)
                        {
                            dialogCoins.SetActive(true);
                        }

                    }
                    break;

            case 1:
                    if (this.savedCoins >= getCoinsForPowerLevel(this.jumpPowerLevel))
                    {
                        lastLevelPower = 0;
                        if (PlayerPrefs.GetString("jumpPowerUpgradeLevel").ToString() != String.Empty)
                        {
                            lastLevelPower = int.Parse(PlayerPrefs.GetString("jumpPowerUpgradeLevel"));
                        }
                        if (lastLevelPower < 5)
                        {
                            savedCoins = savedCoins - getCoinsForPowerLevel(this.jumpPowerLevel);
                            coinsLabelObject.text = savedCoins.ToString();
                            PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                            lastLevelPower++;
							jumpUpgradeBuyLabel.text = getCoinsForPowerLevel(lastLevelPower).ToString();
							
                            PlayerPrefs.SetString("jumpPowerUpgradeLevel", lastLevelPower.ToString());
                            int levelPower = int.Parse(PlayerPrefs.GetString("jumpPowerUpgradeLevel"));
                            this.jumpPowerLevel = levelPower;
                            setLevelOfSlider(jumpSlider.GetComponent<Slider>(), levelPower);
                        }

                    }
                    else
                    {
                        if (this.jumpPowerLevel < 5)
                        {
                            dialogCoins.SetActive(true);
                        }
                    }
                    break;
        }
    }

    /// <summary>
    /// Maps levels 0 to 5 onto slider positions that are not evenly spaced (level 3 sits at 0.6);
    /// any other level leaves the slider where it is.
    /// </summary>
    private void setLevelOfSlider(Slider slider, int level)
    {
        switch(level)
        {
            case 0: slider.value = 0.0f;
                break;
            case 1 : slider.value = 0.1f;
                break;
            case 2 : slider.value = 0.25f;
                break;
            case 3 : slider.value = 0.6f;
                break;
            case 4 : slider.value = 0.8f;
                break;
            case 5 : slider.value = 1.0f;
                break;
        }
    }

    public void ClickOnHomeButton()
    {
        Application.LoadLevel("MenuScene");
    }

    public void ClickOnPlayButton()
    {
        Application.LoadLevel("GameScene");
    }

    /// <summary>
    /// Subscribed in Start but empty, so store initialisation changes nothing in this scene.
    /// </summary>
    public void onSoomlaStoreIntitialized()
    {
    }


    /// <summary>
    /// Starts a buy of the 500-coin pack from the no-coins dialog and hides the passed dialog
    /// straight away, whether the buy started, failed or is later cancelled; the coins arrive only
    /// through onItemPurchased.
    /// </summary>
    public void ClickOnDialogBuyButton(GameObject dialogNoCoins)
    {
        try
        {
            Debug.Log("Enter in the buy item");
            StoreInventory.BuyItem("conis.five.hundread");
        }
        catch (UnityException e)
        {
            Debug.Log("Error on buy : " + e.Message);
        }
        dialogNoCoins.SetActive(false);
    }

    public void onMarketPurchaseStarted(PurchasableVirtualItem pvi)
    {
    }

    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
    }

    /// <summary>
    /// Only a cancelled 500-coin pack is logged; other cancellations are ignored.
    /// </summary>
    public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
    {
        if (pvi.ID == "conis.five.hundread")
        {
            Debug.Log("Buy unsuccessfull");
        }
    }

    /// <summary>
    /// Credits a completed purchase by its product id: coin packs add 500, 1000, 2500 or 20000
    /// coins, and diamond packs add 20, 50 or 100 diamonds. Each case saves the new total to
    /// PlayerPrefs and sets the store's own balance for that currency to zero, so the PlayerPrefs
    /// value remains the only running total. Unknown ids change nothing.
    /// </summary>
    public void onItemPurchased(PurchasableVirtualItem pvi, string payload)
    {
        switch (pvi.ID)
        {
            case "conis.five.hundread":
                savedCoins = savedCoins + 500;
                coinsLabelObject.text = savedCoins.ToString();
                PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                VirtualCurrencyStorage.SetBalance(ExampleAssets.CURRENCY_COINS, 0);
                break;
            case "coins.one.thousand":
                savedCoins = savedCoins + 1000;
                coinsLabelObject.text = savedCoins.ToString();
                PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                VirtualCurrencyStorage.SetBalance(ExampleAssets.CURRENCY_COINS, 0);
                break;
            case "coins.two.thousand.and.five.hundread":
                savedCoins = savedCoins + 2500;
                coinsLabelObject.text = savedCoins.ToString();
                PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                VirtualCurrencyStorage.SetBalance(ExampleAssets.CURRENCY_COINS, 0);
                Debug.Log("Balance of diamonds : " + StoreInventory.GetItemBalance("coins_currency").ToString());
                break;
            case "coins.twenty.thousand":
                savedCoins = savedCoins + 20000;
                coinsLabelObject.text = savedCoins.ToString();
                PlayerPrefs.SetString("coinsSaved", savedCoins.ToString());
                VirtualCurrencyStorage.SetBalance(ExampleAssets.CURRENCY_COINS, 0);
                break;
            case "diamonds.twenty":
                savedDiamonds = savedDiamonds + 20;
                diamondLabelObject.text = savedDiamonds.ToString();
                PlayerPrefs.SetString("savedDiamonds", savedDiamonds.ToString());
                VirtualCurrencyStorage.SetBalance(ExampleAssets.CURRENCY_DIAMONDS, 0);
                break;
            case "diamonds.fifty":
                savedDiamonds = savedDiamonds + 50;
                diamondLabelObject.text = savedDiamonds.ToString();
                PlayerPrefs.SetString("savedDiamonds", savedDiamonds.ToString());
                VirtualCurrencyStorage.SetBalance(ExampleAssets.CURRENCY_DIAMONDS, 0);
                break;
            case "diamonds.hundread":
                savedDiamonds = savedDiamonds + 100;
                diamondLabelObject.text = savedDiamonds.ToString();
                PlayerPrefs.SetString("savedDiamonds", savedDiamonds.ToString());
                VirtualCurrencyStorage.SetBalance(ExampleAssets.CURRENCY_DIAMONDS, 0);
                Debug.Log("Balance of diamonds : " + StoreInventory.GetItemBalance("diamonds_currency").ToString());
                break;
            default :
                break;
        }
    }

    /// <summary>
    /// This only asks SoomlaStore to restore earlier transactions; results reach this class only
    /// through the events subscribed in Start.
    /// </summary>
    public void ClickOnRestorePurchase()
    {
        SoomlaStore.RestoreTransactions();
    }

    /// <summary>
    /// Removes exactly the five handlers Start added, so a destroyed controller receives no more
    /// store events and reloading the scene does not attach them twice.
    /// </summary>
    void OnDestroy()
    {
        StoreEvents.OnSoomlaStoreInitialized -= onSoomlaStoreIntitialized;
        StoreEvents.OnMarketPurchaseStarted -= onMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase -= onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= onMarketPurchaseCancelled;
        StoreEvents.OnItemPurchased -= onItemPurchased;
    }
}
