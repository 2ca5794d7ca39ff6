/*
 * Holds values shared across scenes: string keys for PlayerPrefs and for notifications, object
 * tags, level numbers, store product ids, and static fields for the state of one game run. These
 * fields are static, so they outlive scene loads. ResetVariables is what returns most of them to
 * their starting values before a new run. Destroy hides the shared gift and label objects kept
 * here.
 */
using System.Collections.Generic;
using UnityEngine;

public class Constants : MonoBehaviour 
{
    /// <summary>
    /// CONTINUE_CLICKED is the name that ContinueButtonController posts and CameraGameOver
    /// observes. The keys for coins, diamonds, stars, fruit points and upgrade levels equal the
    /// literal strings that BuySceneController reads and writes.
    /// </summary>
    public const string INCREASE_PLAYER_VELOCITY = "PlayerVelocityIncresed";
    public const string ENABLE_PARTICLES = "EnableParticleSystem";
    public const string CONTINUE_CLICKED = "ContinueButtonClicked";
    public const string BANANA_SAVED_POINTS = "bananaSavedPoints";
    public const string APPLE_SAVED_POINTS = "appleSavedPoints";
    public const string SCORE_POINTS = "scoreSavedPoints";
    public const string COINS_SAVED = "coinsSaved";
    public const string GENERATE_PROGRESSBAR = "GenerateProgressbar";
    public const string ENEMY_DIED = "EnemyDied";
    public const string SAVED_DIAMONDS = "savedDiamonds";
    public const string SAVED_STARS = "savedStars";
    public const string GENERATE_JUMP_PROGRESS = "GenerateJumpProgressBar";
    public const string STAR_PROGRESS_ACTIVE = "StarProgessIsActive";
    public const string STAR_PROGRESS_DEACTIVE = "StarProgressIsDeactive";
    public const string STAR_POWER_UPGRADE_LEVEL = "starPowerUpgradeLevel";
    public const string JUMP_POWER_UPGRADE_LEVEL = "jumpPowerUpgradeLevel";
    public const string FACEBOOK_BUTTON_TAG = "FacebookButton";
    public const string FACEBOOK_USER_ID = "facebookUserId";
    public const string REFRESH_LIST_HIGH_SCORE = "RefreshHighScoreList";
    public const string CHECK_INTERNET_CONNECTION = "internetConnection";
    public const string INTERNET_OK = "yes_internet";
    public const string INTERNET_NOT_OK = "no_internet";
    public const string DIAMOND_TAG = "Diamond";
    public const string DEMO_CHECK = "demoCheck";
    public const string DEMO_FINISHED = "demoFinished";
    public const string DEMO_NOT_FINISHED = "demoNotFinished";
    public const string CHECK_FACEBOOK_LOGIN = "checkFaceBookLogin";
    public const string FACEBOOK_LOGIN_OK = "facebookLoginOK";
    public const string FACEBOOK_LOGIN_NOT_OK = "facebookLoginNotOK";
    public const string CHECK_RATE_APP = "checkRateApp";
    public const string RATE_APP_OK = "rateAppOK";
    public const string INCREASE_AUDIO_PITCH = "IncreaseAudioPitch";
    public const string CHECK_FIRST_TIME = "checkFirstTime";
    public const string FIRST_TIME_DONE = "firstTimeOk";
    public const string FIRST_TIME_NOT_DONE = "firstTimeNotDone";

    /// <summary>
    /// Unlike the const names above, these are static fields, so they can be reassigned at runtime
    /// and every read sees the current value.
    /// </summary>
    public static string GAME_OVER = "GameIsOver";
    public static string INCREASE_POINTS = "IncreasePoints";
    public static string INCREASE_APPLES = "IncreaseApples";
    public static string INCREASE_BANANAS = "IncreaseBananas";
    public static string GAME_STARTED = "GameHasStarted";
    public static string PLAYER_DEAD = "PlayerIsDead";
    public static string GENERATE_GIFT = "GenerateGift";

    /*Game Objects Tags */
    public const string APPLE_OBJECT_TAG = "Apple";
    /// <summary>
    /// Each tag must match the tag name set on the scene objects it is meant to find.
    /// </summary>
    public const string BANANA_OBJECT_TAG = "Banana";
    public const string PLAYER_TAG = "Player";
    public const string FIRE_APPLE_TAG = "FireApple";
    public const string COIN_TAG = "Coin";
    public const string PAUSE_BUTTON_TAG = "Pause";
    public const string PLAY_BUTTON_TAG = "Play";
    public const string RESTART_BUTTON_TAG = "Restart";
    public const string QUIT_BUTTON_TAG = "Quit";
    public const string HOME_BUTTON_TAG = "Home";
    public const string SHOP_BUTTON_TAG = "Shop";
    public const string CONTINUE_BUTTON_TAG = "Continue";

    public const float LEVEL_ONE = 1.0f;
    public const float LEVEL_TWO = 2.0f;
    public const float LEVEL_THREE = 3.0f;
    public const float LEVEL_FOUR = 4.0f;
    public const float LEVEL_FIVE = 5.0f;
    public const float LEVEL_ONE_SECONDS = 1.5f;
    public const float LEVEL_TWO_SECONDS = 2f;
    public const float LEVEL_THREE_SECONDS = 3.0f;
    public const float LEVEL_FOUR_SECONDS = 3.5f;
    public const float LEVEL_FIVE_SECONDS = 4.0f;
    /* End Constants */



    /* Constants for purchases */
    public const string COINS_FIVE_HUNDREAD = "conis.five.hundread";
    /// <summary>
    /// Product ids that must equal, character for character, the strings BuySceneController passes
    /// to StoreInventory.BuyItem and matches in onItemPurchased, or a purchase goes uncredited.
    /// </summary>
    public const string COINS_ONE_THOUSAND = "coins.one.thousand";
    public const string COINS_TWO_THOUSAND_AND_FIVE_HUNDREAD = "coins.two.thousand.and.five.hundread";
    public const string COINS_TWNETY_THOUSAND = "coins.twenty.thousand";
    public const string DIAMONDS_TWENTY = "diamonds.twenty";
    public const string DAIMONDS_FIFTY = "diamonds.fifty";
    public const string DIAMONDS_HUNDREAD = "diamonds.hundread";
    /* End Constants */


    



    
    public static Vector3 position;
    
    /// <summary>
    /// Flags for the current run; ResetVariables sets every one of them back to false except
    /// isShowSaveBar.
    /// </summary>
    public static bool isFire , isGameOver , isUpperGround , isPlayerDead , isGiftTaken,
        isGiftHasGenerated , isContinueClicked, isPausePressed , isStarHasTaken, isProgressBarActive , 
        isTouchedWithPlayerDestroyer, isShowTimeController, isShowSaveBar, isSaveButtonClicked , isDoubleJumpActive , 
        isShowDoubleJumpSlider , isDoubleJumpSliderActive, showStarProgressBar,isDemoFinished, isFbLoggedIn,
        isFirstTime;
    
    public static float playerVelocity;
    
    /// <summary>
    /// Counters for the current run; ResetVariables zeroes all of them except savedStarPower and
    /// showAd.
    /// </summary>
    public static int lastApples , lastBananas , lastCoins , lastGiftPoints , lastScore , savedTimes, lastDiamondForSave, savedStarPower , faceBookScore,
        showAd;
    
    public static string giftName;
    
    /// <summary>
    /// Scene objects held in statics so other scripts can reach them; Destroy needs all four
    /// assigned, since an unset one is null and SetActive on it throws.
    /// </summary>
    public static GameObject gift;
    
    public static GameObject giftRefrenceObject;
    
    public static GameObject incrementingText;
    
    public static GameObject lastPointsLabel;

    /// <summary>
    /// ResetVariables leaves this list alone, so its contents carry over between runs until it is
    /// reassigned.
    /// </summary>
    public static List<User> userScoreList;
    
    

    /// <summary>
    /// Call before a new run. It clears the flags, the counters, playerVelocity, and sets giftName
    /// to empty; position, the GameObject references, userScoreList and the fields noted above keep
    /// their values.
    /// </summary>
    public static void ResetVariables()
    {
        Constants.isFire = false;
        Constants.isGameOver = false;
        Constants.isUpperGround = false;
        Constants.isPlayerDead = false;
        Constants.isGiftTaken = false;
        Constants.isGiftHasGenerated = false;
        Constants.isPlayerDead = false;
        Constants.isContinueClicked = false;
        isPausePressed = false;
        isStarHasTaken = false;
        isProgressBarActive = false;
        isTouchedWithPlayerDestroyer = false;
        isShowTimeController = false;
        isSaveButtonClicked = false;
        isDoubleJumpActive = false;
        isShowDoubleJumpSlider = false;
        isDoubleJumpSliderActive = false;
        showStarProgressBar = false;
        isDemoFinished = false;
        isFbLoggedIn = false;
        isFirstTime = false;
        lastDiamondForSave = 0;
        Constants.playerVelocity = 0.0f;
        Constants.lastApples = 0;
        Constants.lastCoins = 0;
        Constants.lastGiftPoints = 0;
        Constants.lastScore = 0;
        Constants.lastBananas = 0;
        Constants.savedTimes = 0;
        Constants.faceBookScore = 0;
        Constants.giftName = string.Empty;
    }
    
    /// <summary>
    /// Hides the four shared objects rather than destroying them, so they stay referenced and can
    /// be shown again.
    /// </summary>
    public static void Destroy()
    {
        Constants.gift.SetActive(false);
        Constants.giftRefrenceObject.SetActive(false);
        Constants.incrementingText.SetActive(false);
        Constants.lastPointsLabel.SetActive(false);
    }
}
