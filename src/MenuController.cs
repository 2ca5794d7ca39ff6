/*
 * Drives the main menu. On start it seeds first-run balances in PlayerPrefs, settles the stored
 * Facebook login flag, fills the high score and coin labels, and may open a login prompt. Each
 * frame it turns taps into actions by raycasting at the cursor and handles the Android Back key.
 * While the login or rate popup is open, two flags block the menu buttons. A coroutine probes the
 * network and, when it comes back after an offline run, re-sends the saved score through FbHolder.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Menu controller.
/// </summary>
public class MenuController : MonoBehaviour 
{
	public GameObject highScore;
	public GameObject coinsLabel;
	public GameObject fbLoginObject;
	public GameObject rateObject;
	public static string loginData;
	public GameObject fbObjectImage;
	private bool isFbObjectIsActive = false;
	private bool isRateObjectIsActive = false;
    FbHolder fbHolder = new FbHolder();
    string checkLogin = string.Empty;
    ConnectionTesterStatus connectionTestResult = ConnectionTesterStatus.Undetermined;
	// Use this for initialization
	void Start () 
	{
        
        // A missing checkFirstTime key marks a first run: the starting balances are stored as
        // strings, such as "300" coins, because other code reads them back with int.Parse.
        if (PlayerPrefs.GetString("checkFirstTime").ToString() != string.Empty)
        {
        if(!(PlayerPrefs.GetString("checkFirstTime").Equals("firstTimeOk")))
        {
            PlayerPrefs.SetString("checkFirstTime", "firstTimeOk");
        }
        }
        else
        {
            PlayerPrefs.SetString("checkFirstTime", "firstTimeOk");
            PlayerPrefs.SetString("coinsSaved",string.Empty+300);
            PlayerPrefs.SetString("savedDiamonds",string.Empty+3);
            PlayerPrefs.SetString("appleSavedPoints",string.Empty+ 1500);
            PlayerPrefs.SetString("bananaSavedPoints",string.Empty+1500);
            PlayerPrefs.SetString("savedStars", string.Empty + 13);
        }
        StartCoroutine(checkInternetConnection());
        Application.targetFrameRate=60;
        // An absent login flag is stored as facebookLoginNotOK, so the comparisons below find a
        // value to match.
        if (PlayerPrefs.GetString("checkFaceBookLogin").ToString() != string.Empty)
        {
            if (PlayerPrefs.GetString("checkFaceBookLogin").ToString().Equals("facebookLoginOK"))
            {
                isFbObjectIsActive = false;
                checkLogin = PlayerPrefs.GetString("checkFaceBookLogin").ToString();
            }
            else
            {
                checkLogin = PlayerPrefs.GetString("checkFaceBookLogin").ToString();
            }
        }
        else
        {
            PlayerPrefs.SetString("checkFaceBookLogin", "facebookLoginNotOK");
            checkLogin = PlayerPrefs.GetString("checkFaceBookLogin").ToString();
            fbObjectImage.SetActive(false);
            isFbObjectIsActive = false;
        }
        // The Facebook image is hidden only when the stored flag equals facebookLoginOK.
        if(PlayerPrefs.GetString("checkFaceBookLogin").ToString().Equals("facebookLoginOK"))
        {
        fbObjectImage.SetActive(false);
        }
        else
        {
        fbObjectImage.SetActive(true);
        }
        //fetch saved high scores
        if(PlayerPrefs.GetString("scoreSavedPoints")!=string.Empty)
        {
            highScore.GetComponent<TextMesh>().text=PlayerPrefs.GetString("scoreSavedPoints").ToString();
        }
        else
        {
            highScore.GetComponent<TextMesh>().text="00000";
        }
        //fetch saved coins high scores
        if(PlayerPrefs.GetString("coinsSaved")!=string.Empty)
        {
            coinsLabel.GetComponent<TextMesh>().text=PlayerPrefs.GetString("coinsSaved").ToString();
        }
        else
        {
            coinsLabel.GetComponent<TextMesh>().text="00000";
        }
        // The login prompt opens only when demoCheck reads demoFinished and the user is not logged
        // in; while it is open, the menu taps below are ignored.
        if (PlayerPrefs.GetString("demoCheck").ToString() != string.Empty)
        {
            if (PlayerPrefs.GetString("demoCheck").ToString().Equals("demoFinished") && checkLogin.Equals("facebookLoginNotOK"))
            {
                isFbObjectIsActive = true;
                fbLoginObject.SetActive(true);
            }
        }
        else
        {
            Debug.Log("Demo check is not active");
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A zero-direction 2D raycast returns the collider under the cursor point, and
			// hit.collider is checked before its tag is read.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit.collider != null && hit.transform.gameObject.tag == "FacebookButton") 
			{
				Debug.Log("Facebook button clicked");
				if(isFbObjectIsActive == false && isRateObjectIsActive == false)
				{
					fbHolder.LoginButtonClick();	
				}
			} 
			else if(hit.collider != null && hit.transform.gameObject.tag =="Play")
			{
				if(isFbObjectIsActive == false && isRateObjectIsActive == false)
				{
                    Constants.ResetVariables();
					Application.LoadLevel("GameScene");
				}
			}
			else if(hit.collider != null && hit.transform.gameObject.tag =="ShopIcon")
			{
				if(isFbObjectIsActive == false && isRateObjectIsActive == false)
				{
					Application.LoadLevel("ShopScene");
				}
			}
		}

		//Check if Back was pressed this frame
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			// Back first closes the login prompt. Otherwise it quits if the user has already rated
			// the app, and if not, it opens the rate popup.
			if(isFbObjectIsActive ==true)
			{
				fbLoginObject.SetActive(false);
				isFbObjectIsActive =false;
			}
			else
			{
				if(PlayerPrefs.GetString("checkRateApp") != string.Empty)
				{
					if(PlayerPrefs.GetString("checkRateApp").Equals("rateAppOK"))
					{
					Application.Quit();
					}
					else
					{
					rateObject.SetActive(true);
					isRateObjectIsActive=true;
					}
				}
				else
				{
				rateObject.SetActive(true);
				isRateObjectIsActive =true;
				}
			}
		}
		// Constants.isFbLoggedIn is consumed here and cleared, so a login reported elsewhere hides
		// the Facebook image and the prompt on the next frame.
		if (Constants.isFbLoggedIn)
		{
			Constants.isFbLoggedIn = false;
			isFbObjectIsActive = false;
			fbObjectImage.SetActive (false);
		}
		
	}

    /// <summary>
    /// Waits for the request to finish, and a null error counts as online. The saved score is
    /// re-sent only when the state changes from no_internet to online and both a score and a
    /// Facebook user id are stored. A failed request records no_internet for the next check.
    /// </summary>
    IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error == null)
        {
            if(PlayerPrefs.GetString("internetConnection").ToString()!=string.Empty&&
            PlayerPrefs.GetString("internetConnection").ToString().Equals("no_internet"))
            {
                PlayerPrefs.SetString("internetConnection","yes_internet");
                if(PlayerPrefs.GetString("scoreSavedPoints").ToString()!=string.Empty &&
                PlayerPrefs.GetString("facebookUserId").ToString()!=string.Empty)
                {
                    string userId=PlayerPrefs.GetString("facebookUserId").ToString();
                    fbHolder.SetSavedScore(userId);
                }
            }
            Debug.Log("Internet connection is available");
        }
        else
        {
            PlayerPrefs.SetString("internetConnection","no_internet");
            Debug.Log("Internet connection is not available");
        }
    }

	public void ClickOnLoginButton()
	{
		fbHolder.LoginButtonClick();
		fbLoginObject.SetActive(false);
		isFbObjectIsActive =false;
	}

	
	public void ClickOnLaterButton()
	{
		fbLoginObject.SetActive(false);
		isFbObjectIsActive =false;
	}

	public void ClickOnRateOkButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.monkey.run");
		rateObject.SetActive(false);
		// Storing rateAppOK makes the next Back press quit straight away instead of showing this
		// popup.
		PlayerPrefs.SetString("checkRateApp","rateAppOK");
		isRateObjectIsActive=false;
	}

	/// <summary>
	/// On Android, choosing Later also quits, so pressing Back and then Later exits the app.
	/// </summary>
	public void ClickOnRateLaterButton()
	{
		rateObject.SetActive(false);
		isRateObjectIsActive=false;
		if (Application.platform == RuntimePlatform.Android)
		{
			Application.Quit();
		}
	}
}
