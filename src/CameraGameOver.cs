/*
 * Picks which game-over panel to show when the scene starts. The gift panel wins if a gift was
 * taken; otherwise the high-score panel shows when Constants.lastScore beats the score saved in
 * PlayerPrefs, and the plain panel shows in every other case. A new high score is also passed to
 * FbHolder.SetScore. Two notifications can switch the panel again later.
 */
using UnityEngine;

public class CameraGameOver : MonoBehaviour {

    public GameObject gameOverWithGift, gameOverWithoutGift, gameOverHighScore;


    private int lastScore, savedScore, counter;
    private FbHolder fbHolder;

    // Use this for initialization
    void Start()
    {
        // The observed names match the two methods below, ContinueButtonClicked and
        // IsHighScoreTapDown.
        NotificationCenter.DefaultCenter().AddObserver(this, "ContinueButtonClicked");
        NotificationCenter.DefaultCenter().AddObserver(this, "IsHighScoreTapDown");
        lastScore = Constants.lastScore;
         if (PlayerPrefs.GetString("scoreSavedPoints") != string.Empty)
         {
             savedScore = int.Parse(PlayerPrefs.GetString("scoreSavedPoints"));
         }
         else
         {
             savedScore = 0;
         }
         // Only a strictly higher score counts; an equal score falls through to the plain panel.
         if (lastScore > savedScore)
         {
            Debug.Log("High score : " + lastScore);
             fbHolder = new FbHolder();
             fbHolder.SetScore(lastScore);
         }
        GameIsOver();
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    private void GameIsOver()
    {
        if(Constants.isGiftTaken )
        {
            gameOverWithoutGift.SetActive(false);
            gameOverHighScore.SetActive(false);
            gameOverWithGift.SetActive(true);
        }else if((lastScore > savedScore))
        {
            gameOverHighScore.SetActive(true);
            gameOverWithGift.SetActive(false);
            gameOverWithoutGift.SetActive(false);
        }
        else
        {
            gameOverWithGift.SetActive(false);
            gameOverHighScore.SetActive(false);
            gameOverWithoutGift.SetActive(true);
        }
        
    }
    
    /// <summary>
    /// Makes the same choice as GameIsOver minus the gift case, so after continuing the gift panel
    /// is replaced.
    /// </summary>
    public void ContinueButtonClicked(Notification notification)
    {
        if(lastScore > savedScore)
        {
            gameOverHighScore.SetActive(true);
            gameOverWithGift.SetActive(false);
            gameOverWithoutGift.SetActive(false);
        }
        else
        {
            gameOverWithGift.SetActive(false);
            gameOverHighScore.SetActive(false);
            gameOverWithoutGift.SetActive(true);
        }
    }
    
    private void IsHighScoreTapDown()
    {
        gameOverWithGift.SetActive(false);
        gameOverHighScore.SetActive(false);
        gameOverWithoutGift.SetActive(true);
    }
}
