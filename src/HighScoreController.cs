/*
 * Shows the last score, uploads it through GameOverFbHolder and, after a delay, enables the
 * continue button. Logged-in users are also offered a Facebook share dialog at that point. Every
 * assignment sets the local share flag and HighScoreContinue's static flag together, so taps on
 * the continue object are ignored while the dialog is open.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// High score controller.
/// </summary>
public class HighScoreController : MonoBehaviour
{
	public GameObject highScore;
	public GameObject continueButton;
	public GameObject fbShareObject;
	public Text highScoreText;
	FbHolder fbHolder;
	GameOverFbHolder fbHolderGameOver = new GameOverFbHolder();
    bool isShareDialogActive;
	// Use this for initialization
	void Start () 
	{
		highScore.GetComponent<TextMesh>().text=Constants.lastScore.ToString();
		Invoke ("EnableContinueButton", 1.5f);
		//upload score online
		fbHolderGameOver.SetScore(Constants.lastScore);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Android Back only closes the share dialog; with no dialog open it does nothing.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
            if (isShareDialogActive)
            {
                isShareDialogActive = false;
                HighScoreContinue.isShareDialogActive = false;
                fbShareObject.SetActive(false);
            }
		}
	}
									
	/// <summary>
	/// Enables the continue button.
	/// </summary>
	void EnableContinueButton ()
	{
        // The dialog appears only when the stored login flag is exactly facebookLoginOK.
        if (PlayerPrefs.GetString("checkFaceBookLogin").Equals("facebookLoginOK"))
        {
            fbShareObject.SetActive(true);
            isShareDialogActive = true;
            HighScoreContinue.isShareDialogActive = true;
        }
        else
        {
            isShareDialogActive = false;
            HighScoreContinue.isShareDialogActive = false;
        }
        highScoreText.text = Constants.lastScore.ToString();
		continueButton.SetActive (true);
		// Listeners refresh their high score list once the score is shown.
		NotificationCenter.DefaultCenter ().PostNotification (this, "RefreshHighScoreList");
	}

    public void ClickOnShareButton()
    {
        fbHolderGameOver.ShareScoreOnFaceBook(Constants.lastScore, string.Empty);
        fbShareObject.SetActive(false);
        isShareDialogActive = false;
        HighScoreContinue.isShareDialogActive = false;
    }

    public void ClickOnCrossButton()
    {
        fbShareObject.SetActive(false);
        isShareDialogActive = false;
        HighScoreContinue.isShareDialogActive = false;
    }
}
