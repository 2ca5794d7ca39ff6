using System;
using System.Collections.Generic;
using StartApp;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game-over screen. It loads saved totals from PlayerPrefs, adds the last run and saves the
/// result. The labels then count up from old to new values one step per frame.
/// </summary>
public class GameOver : MonoBehaviour {
	
	// THESE ARE THE TEXTMESH OBJECT THAT ARE TO BE ASSIGNED IN THE EDITOR
	public TextMesh appleLabel;
	public TextMesh bananaLabel;
	public TextMesh lastGameAppleLabel;
	public TextMesh lastGameBananaLabel;
	public TextMesh lastGameCoinsLabel;
	public TextMesh highScoreLabel;
	public TextMesh totalDiamondsLabel;
	public TextMesh totalCoinsLabel;

	// GAMEOBJECT WHICH IS TO BE ASSIGNED IN THE EDITOR
	public GameObject	fbLoginDialog;

	// UI.TEXT OBJECT TO BE ASSIGNED IN THE EDITOR
	public Text			errorText;

	// STRING TO BE PASSED TO THE FB OR TWITTER SCRIPT ERROR TO HANDLE ERROR WITH NOTIFICATION CENTERS
	public static string errorString;

	// INTEGERS TO HANDLE THE FRUITS NUMBER
	private int savedApplePoints;
	private int savedBananaPoints;
	private int savedScorePoints;
	private int totalPointsApple;
	private int totalPointsBanana;
	private int totalScorePoints;

	// THESE INTEGERS ARE TO HANDLE DIAMONDS AND COINS IN THE CASE OF SOME REQUIREMENT
	private int totalSavedDiamonds;
	private int totalSavedCoins;
	private int totalDiamonds;
	private int totalCoins;
	private int giftPoints;

	// LIST OF THE FACEBOOK USERS
	private List<User> userScoreList;
	
	// STRING TO HANDLE THE GIFT_NAME WHILE DISPLAYING AN ADVERTISEMENT
	string giftName = string.Empty;

	// HANDLER BOTH FOR FB AND TWITTER
	GameOverFbHolder gameOverFbHolder;

	// Use this for initialization
	private void Start () {
		// THIS IS THE HANDLER FOR FB AND TWITTER
		gameOverFbHolder = new GameOverFbHolder ();
		// OBTAINING THE INFORMATION FROM THE PREFERENCE DICTIONARY TO DISPLAY THE COINS , USING OBTAINED STRING AND 
		// PARSING THEM
		if (PlayerPrefs.GetString ("coinsSaved").ToString () != string.Empty) {
			// Totals are stored as strings. A missing key reads as empty and is seeded with 0. A
			// stored value that is not an integer makes int.Parse throw and stops Start.
			totalSavedCoins = int.Parse (PlayerPrefs.GetString ("coinsSaved").ToString ());
		} else {
			PlayerPrefs.SetString ("coinsSaved", totalSavedCoins.ToString ());
		}
		// OBTAINING THE INFORMATION FROM THE PREFERENCE DICTIONARY TO DISPLAY THE DIAMONDS , USING OBTAINED STRING AND 
		// PARSING THEM
		if (PlayerPrefs.GetString ("savedDiamonds").ToString () != string.Empty) {
			totalSavedDiamonds = int.Parse (PlayerPrefs.GetString ("savedDiamonds").ToString ());
		} else {
			PlayerPrefs.SetString ("savedDiamonds", totalSavedDiamonds.ToString ());
		}
		// OBTAINING THE INFORMATION FROM THE PREFERENCE DICTIONARY TO DISPLAY THE HIGH SCORE , USING OBTAINED STRING AND 
		// PARSING THEM
		if (PlayerPrefs.GetString ("scoreSavedPoints").ToString () != string.Empty) {
			savedScorePoints = int.Parse (PlayerPrefs.GetString ("scoreSavedPoints").ToString ());
		} else {
			// With no saved high score, the last score becomes the high score. The comparison
			// below then does not rewrite it.
			savedScorePoints = Constants.lastScore;
			PlayerPrefs.SetString ("scoreSavedPoints", savedScorePoints.ToString ());
		}
		// DISPLAYING THE HIGH SCORE AND SAVING THE LAST SCORE IF IT IS HIGHER
		if (Constants.lastScore > savedScorePoints) {
			highScoreLabel.text = Constants.lastScore.ToString ();
			PlayerPrefs.SetString ("scoreSavedPoints",Constants.lastScore.ToString());
		} else {
			highScoreLabel.text = savedScorePoints.ToString ();
		}
		// OBTAINING THE INFORMATION FROM THE PREFERENCE DICTIONARY TO DISPLAY THE APPLES , USING OBTAINED STRING AND 
		// PARSING THEM
		if (PlayerPrefs.GetString ("appleSavedPoints").ToString () != string.Empty) {
			savedApplePoints = int.Parse (PlayerPrefs.GetString ("appleSavedPoints").ToString ());
		} else {
			// With no saved apples the total starts at 0; the last run is added below.
			savedApplePoints = 0;
		}
		// OBTAINING THE INFORMATION FROM THE PREFERENCE DICTIONARY TO DISPLAY THE BANANAS , USING OBTAINED STRING AND 
		// PARSING THEM
		if (PlayerPrefs.GetString ("bananaSavedPoints").ToString () != string.Empty) {
			savedBananaPoints = int.Parse (PlayerPrefs.GetString ("bananaSavedPoints").ToString ());
		} else {
			savedBananaPoints = 0;
		}
		
		// CHECKING IF A GIFT HAS BEEN TAKEN 
		if (Constants.isGiftTaken) {
			// The gift is applied before the labels are set and before the new totals are summed.
			// Apple and banana gifts therefore go into the saved totals.
			IncreaseGiftPoints();
		}
		// SETTING THE TEXT ACCORDING TO WHATEVER OBTAIN AS PART OF ALGORITHM
		totalDiamondsLabel.text = totalSavedDiamonds.ToString ();
		totalCoinsLabel.text = totalSavedCoins.ToString ();
		lastGameAppleLabel.text = Constants.lastApples.ToString ();
		lastGameBananaLabel.text = Constants.lastBananas.ToString ();
		lastGameCoinsLabel.text = Constants.lastScore.ToString ();
		appleLabel.text = savedApplePoints.ToString ();
		bananaLabel.text = savedBananaPoints.ToString ();

		// INCREASING THE FRUITS 
		totalPointsApple = savedApplePoints + Constants.lastApples;
		totalPointsBanana = savedBananaPoints + Constants.lastBananas;

		// SAVING THE INFORMATION INTO THE PREFERENCE AND STORED IN REGISTRY ALL THIS INFORMATION STORED IN PREFERENCE
		// WILL NOT BE DELETED 
		PlayerPrefs.SetString("appleSavedPoints",totalPointsApple.ToString());
		PlayerPrefs.SetString("bananaSavedPoints",totalPointsBanana.ToString());
		
		// GAME OVER POPUP 
		// THIS CONDITION WILL ONLY BE TRUE IF THE GAME HAS BEEN LAUNCHED FROM THE FRESH -> NO BACK GROUND TO APP 
		// BUT STILL RUNNING
		if(PlayerPrefs.GetString("demoCheck").ToString() != string.Empty){
			// The login popup appears only when demoCheck is set and the login state is
			// facebookLoginNotOK. Every other case hides it, so a resumed scene never keeps an old
			// popup.
			if(PlayerPrefs.GetString("checkFaceBookLogin").ToString().Equals("facebookLoginNotOK")) {
				// SHOWING THE POPUP
				fbLoginDialog.SetActive(true);
				GameOverFbHolder.isActiveFbLoginObject = true;
			} else {
				// MAKING SHOW POPUP TO FALSE , WHICH IS MANDATORY IF THE APP HAS BEEN MINIMIZED AND THEN STARTED
				fbLoginDialog.SetActive(false);
				GameOverFbHolder.isActiveFbLoginObject = false;
			}
		} else {
			// IF THE APP HAS BEEN MINIMIZES AND THE LAUNCHED FROM THE START AGAIN 
			fbLoginDialog.SetActive(false);
			GameOverFbHolder.isActiveFbLoginObject = false;
			Debug.Log("Demo check is not active");
		}

		// DISPLAYING START APP AD EVERY SECOND GAME OVER
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		// showAd toggles between 1 and 2. An even value shows the ad and sets it to 1, so the ad
		// appears on every second game over.
		if (Constants.showAd % 2 == 0)
		{
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			Constants.showAd = 1;
		} else {
			Constants.showAd = 2;
	}
}

	// IN UPDATE CALL , WE APPLY SOME SMOOTH TEXT INCREMENTING METHOD
	private void Update () {
		// Each counter rises by one per frame, so the count-up takes as many frames as the
		// difference. Coins and diamonds move only after a gift has raised their targets.
		if(savedApplePoints<totalPointsApple){
			savedApplePoints++;
			appleLabel.text = savedApplePoints.ToString();
		} 
		
		if(savedBananaPoints<totalPointsBanana) {
			savedBananaPoints++;
			bananaLabel.text = savedBananaPoints.ToString();
		} 
		
		if(totalSavedCoins<totalCoins){
			totalSavedCoins++;
			totalCoinsLabel.text = totalSavedCoins.ToString();
		} 
		
		if(totalSavedDiamonds<totalDiamonds){
			totalSavedDiamonds++;
			totalDiamondsLabel.text = totalSavedDiamonds.ToString();
		} 

		// REFRESHING THE POINTS AFTER THE FACEBOOK LOGIN
		if (Constants.isFbLoggedIn) {
			// The flag is cleared first, so the refresh and the relabel run only once per login.
			Constants.isFbLoggedIn = false;
			NotificationCenter.DefaultCenter().PostNotification(this, "RefreshHighScoreList");
			IncreasePointsAfterFacebook();
		}
		// this is applicable only for non unity remote android where in back key will close the app 
		if(Application.platform == RuntimePlatform.Android) {
			// On Android the back key only closes the login popup while it is open.
			if(GameOverFbHolder.isActiveFbLoginObject)
				if(Input.GetKeyDown(KeyCode.Escape)){
					GameOverFbHolder.isActiveFbLoginObject = false;
					fbLoginDialog.SetActive(false);
				}
		}
	}

	// THIS METHOD WILL BE CALLED WHEN GIFT IS TAKEN 
	void IncreaseGiftPoints(){
		// Gift names are matched exactly and case-sensitively. An unknown name does nothing. The
		// coin and diamond gifts are saved at once.
		switch (Constants.giftName) {
		case "Apple":
			savedApplePoints = savedApplePoints + Constants.lastGiftPoints;
			break;
		case "Banana":
			savedBananaPoints = savedBananaPoints + Constants.lastGiftPoints;
			break;
		case "Coin":
			totalCoins = totalSavedCoins + Constants.lastGiftPoints;
			PlayerPrefs.SetString ("coinsSaved", totalCoins.ToString ());
			break;
		case "Diamond":
			totalDiamonds = totalSavedDiamonds + Constants.lastGiftPoints;
			PlayerPrefs.SetString ("savedDiamonds", totalDiamonds.ToString ());
			break;
		}
	}

	public void ClickOnLoginButton(){
		gameOverFbHolder.LoginButtonClick ();
	}

	// CALLED AFTER THE USER HAS LOGGED IN TO FACEBOOK 
	// THIS METHOD WILL REFRESH THE APPLES, COINS AND DIAMONDS LABELS FROM THE SAVED PREFERENCES
	void IncreasePointsAfterFacebook(){
		
		// These keys are assumed to exist because Start seeds them. An empty or non-integer value
		// makes int.Parse throw.
		int savedApplePointsNew = int.Parse(PlayerPrefs.GetString("appleSavedPoints").ToString());
		int savedCoin = int.Parse(PlayerPrefs.GetString("coinsSaved").ToString());
		int saveddiamonds = int.Parse(PlayerPrefs.GetString("savedDiamonds").ToString());
		appleLabel.text  = savedApplePointsNew.ToString ();
		totalCoinsLabel.text =  savedCoin.ToString ();
		totalDiamondsLabel.text = saveddiamonds.ToString ();
	}

	// HOME BUTTON CLICK 
	public void ClickOnHomeButton(){
		// While the login popup is open, navigation buttons do nothing.
		if(!GameOverFbHolder.isActiveFbLoginObject){
			// Range(0, 3) returns 0, 1 or 2, so an ad shows on about one click in three.
			// SHOWING AN ADVERTISEMENT IN ABOUT ONE OUT OF THREE CLICKS
			if(UnityEngine.Random.Range(0, 3)==2)
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
			Application.LoadLevel ("MenuScene");
		}
	}
	
	// SHOP BUTTON CLICK 
	public void ClickOnShopButton(){
		if(!GameOverFbHolder.isActiveFbLoginObject) {
			Application.LoadLevel("ShopScene");
		}
	}
	
	// PLAY BUTTON CLICK 
	public void ClickOnPlayButton(){
		if(!GameOverFbHolder.isActiveFbLoginObject){
			// Run state is reset before the game scene reloads. Without it, last-run values would
			// carry into the new run.
			Constants.ResetVariables();
			Application.LoadLevel ("GameScene");
		}
	}
	
	// HANDLING LOGIN BUTTON FOR FACEBOOK 
	public void ClickOnLoginButtonDialog(){
		// DEACTIVATING THE LOGIN DIALOG
		fbLoginDialog.SetActive (false);

		// TURNING THE STATUS TO INACTIVE
		GameOverFbHolder.isActiveFbLoginObject = false;

		// HANDLING THE FACEBOOK PART FROM HERE IN FB SCRIPT 
		gameOverFbHolder.LoginButtonClick ();
	}
	
	// CALLED WHEN CROSS BUTTON HAS BEEN PRESSED TO HIDE THE LOGIN POPUP
	public void ClickOnCrossButton(){
		// CLOSE ALL THE WINDOWS WITH CLICKING  THE CROSS BUTTON 
		GameOverFbHolder.isActiveFbLoginObject = false;
		fbLoginDialog.SetActive(false);
	}
}
