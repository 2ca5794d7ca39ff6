/*
 * Runs the player character: Awake and Start read PlayerPrefs to decide whether the swipe tutorial
 * runs and how many power stars are saved. Update turns an upward swipe into a jump, a downward
 * swipe into a fast fall, a double tap into a spent star and a click into a pause-menu action.
 * FixedUpdate moves the body at a set horizontal speed, counts score, raises speed and tracks
 * friends' scores. State is shared through static Constants flags and broadcast with
 * NotificationCenter. The tutorial runs in order (swipe up, swipe down, double tap), and each
 * prompt freezes timeScale until it is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MonkeyController : MonoBehaviour {

	/// <summary>
	/// Caps for the per-level increases in FixedUpdate; HIGH_SPPED is the speed forced once the
	/// score passes 300.
	/// </summary>
	private const float MAX_VELOCITY = 9.0f;
	private const float MAX_JUMP_FORCE = 6.0f;
	private const float HIGH_SPPED = 10.5f;
	
	public float velocity = 5.0f;
	public float jumpForce = 5.0f;
	public float catchTime = 0.15f;
	public bool isGrounded = true;
	private float radius = 0.07f;
	public Transform groundChecker;
	public LayerMask groundLayer;
	private bool doubleJump = false;
	public GameObject fireAppleObject;
	public Transform firePoint;
	public GameObject fireApple;
	Animator animator;
	private bool running = false;
	public TextMesh runningPointsLabel;
	/// <summary>
	/// Touch where the current gesture began; it is reset when the touch ends so the next swipe is
	/// measured from a new start.
	/// </summary>
	Touch initialTouch = new Touch();
	
	public GameObject unPausedGameObject;
	public GameObject pauseGameObject;
	public GameObject resumeTimeObject;
	public TextMesh resumeText;
	
	public TextMesh savedPowerStarLabel;
	
	private float distance;
	
	/// <summary>
	/// Set once a gesture counts as a swipe, so later Moved phases of the same touch do nothing
	/// until it ends.
	/// </summary>
	private bool hasSwiped;
	
	//ui data
	public GameObject userAvatar;
	public GameObject userScoreText;
	public static Sprite meAvatar;
	
	//Animations
	public GameObject swipeUp;
	public GameObject swipeDown;
	public GameObject doubleTap;
	public AudioClip jumpAudioClip;
	public AudioClip powerAudioClip;
	public GameObject demoCutter;
	public GameObject starPowerStar;
	
	//Dust
	public GameObject dustAnimationObject;
	public GameObject pointToGenerateDust;
	
	/// <summary>
	/// Turns true after every friend entry has been passed; FixedUpdate then shows the player's own
	/// score.
	/// </summary>
	private bool highScoreReched = false;
	
	//Runnig time load ui
	float levelIncrement = 50.0f;
	float runningPoints;
	
	float lastClickTime = 0.0f;
	
	int savedPowerStars = 0;
	
	/// <summary>
	/// Count of leaderboard entries already checked, counted back from the end of
	/// Constants.userScoreList.
	/// </summary>
	private int lastPosition = 0;
	
	/// <summary>
	/// Score of the friend now shown; the player's score must pass it before the next entry is
	/// checked.
	/// </summary>
	private int lastUserScore = 0;

	//Animation booleans
	bool upSwipeOk = false;
	bool downSwipeOk = false;
	bool doubleTapOk = false;

	bool checkInternet;
	bool checkFbLogin;
	
	//FB
	MonkeyFbHolder monkeyFbHolder = new MonkeyFbHolder();
	//FB
	
	bool isStarActive;
	
	void Awake()
	{
		
		// A stored "demoFinished" marks every tutorial step done; any other stored value, or none,
		// restarts the tutorial from the swipe-up prompt.
		if(PlayerPrefs.GetString("demoCheck").ToString() != string.Empty)
		{
			if(PlayerPrefs.GetString("demoCheck").ToString().Equals("demoFinished"))
			{
				Constants.isDemoFinished = true;
				upSwipeOk = true;
				downSwipeOk = true;
				doubleTapOk = true;
				
				demoCutter.SetActive(false);
			}
			else 
			{
				Constants.isDemoFinished = false;
				// Invoke runs on scaled time, so the first prompt appears after two game seconds.
				Invoke("ShowSwipeUpAndSlowDown",2.0f);
				demoCutter.SetActive(true);
			}
		}
		else
		{
			PlayerPrefs.SetString("demoCheck","demoNotFinished");
			
			Constants.isDemoFinished = false;
			Invoke("ShowSwipeUpAndSlowDown",2.0f);
			demoCutter.SetActive(true);
		}
			
		// Connectivity is sampled once, and the leaderboard updates in FixedUpdate rely on it for
		// the whole run.
		if(InternetStatus()) {
			checkInternet = true;
		}
		else {
			checkInternet = false;
		}
		
		if(monkeyFbHolder.CheckFbLogin()) {
			checkFbLogin = true;
		}
		else {
			checkFbLogin = false;
		}
		
		lastPosition = 0;
		
		// A non-empty list is replaced and a null one is created, so each run starts with no
		// friend scores; an existing empty list is kept.
		if(Constants.userScoreList != null)
		{
			if(Constants.userScoreList.Count > 0)
			{
			Constants.userScoreList.Clear();
			Constants.userScoreList = new List<User>();
			}
		} else
		{
			Constants.userScoreList = new List<User>();
		}
		
		animator = GetComponent<Animator>();
		Application.targetFrameRate = 60;
	}
	
	// Use this for initialization
	void Start () {
		
		starPowerStar.SetActive(false);
		
		if(PlayerPrefs.GetString("savedStars").ToString() != string.Empty)
		{
			// The star count is stored as a string, and int.Parse throws if the stored text is not
			// a number.
			savedPowerStars = int.Parse(PlayerPrefs.GetString("savedStars").ToString());
		}
		else
		{
			savedPowerStars = 0;
		}
		
		savedPowerStarLabel.text = savedPowerStars.ToString();
		
		runningPoints = 0;
		
		if(runningPointsLabel != null)
		{
			runningPointsLabel.text = runningPoints.ToString();
		}
		
		// isFirstTime blocks jumps in Update. It stays true until ShowSwipeUpAndSlowDown clears
		// it, which Awake schedules two seconds after this.
		if(PlayerPrefs.GetString("demoCheck").ToString() != string.Empty)
		{
			if(PlayerPrefs.GetString("demoCheck").Equals("demoFinished"))
			{
				Constants.isFirstTime = false;
			}
			else
			{
				Constants.isFirstTime = true;
			}
		}
		else
		{
			Constants.isFirstTime = true;
		}
	}
	
	void Update () {
		
		foreach(Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began) {
				initialTouch = touch;
			} else if(touch.phase == TouchPhase.Moved && !hasSwiped) {
				// Deltas are start minus current, so an upward drag gives a negative deltaY. For
				// example, from (100,100) to (110,190): deltaX -10, deltaY -90, distance about
				// 90.6.
				float deltaX = initialTouch.position.x - touch.position.x;
				float deltaY = initialTouch.position.y - touch.position.y;
				distance = Mathf.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
				bool swipedSideways = Mathf.Abs(deltaX) > Mathf.Abs(deltaY);

				// Only drags longer than 70 pixels count. Mostly horizontal ones do nothing, yet
				// still set hasSwiped.
				if(distance > 70) {
					if(!swipedSideways && deltaY <= 0) {
						// Restores normal gravity in case a down swipe raised it.
						GetComponent<Rigidbody2D>().gravityScale = 1;
						if(isGrounded && !Constants.isFirstTime) {
							if(Constants.isDoubleJumpSliderActive) {
								// With the double-jump slider the jump is 1.4 times stronger, e.g.
								// jumpForce 5 gives an upward speed of 7.
								GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpForce * 1.4f);
								AudioSource.PlayClipAtPoint(jumpAudioClip,Camera.main.transform.position,0.1f);
								
								if(!upSwipeOk)
								{
									swipeUp.SetActive(false);
									Time.timeScale = 1.0f;
									upSwipeOk = true;
									if(!downSwipeOk) {
										Invoke("ShowSwipeDownAndSlow",0.5f);
									}
								}
							} else {
								GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpForce);
								AudioSource.PlayClipAtPoint(jumpAudioClip,Camera.main.transform.position,0.1f);
								
								if(!upSwipeOk)
								{
									swipeUp.SetActive(false);
									Time.timeScale = 1.0f;
									upSwipeOk = true;
									if(!downSwipeOk) {
										Invoke("ShowSwipeDownAndSlow",0.5f);
									}
								}
							}
						}
					} else if(!swipedSideways && deltaY > 0) {
						
						// During the tutorial, a down swipe counts only after the up swipe is
						// done.
						if(!downSwipeOk && upSwipeOk)
						{
							swipeDown.SetActive(false);
							Time.timeScale = 1.0f;
							downSwipeOk = true;
							if(!doubleTapOk) {
								Invoke("ShowDoubleTapAndSlowPlayer",1.0f);
							}
							GetComponent<Rigidbody2D>().gravityScale = 7.0f;
						}
						
						if(downSwipeOk)
						{
							// Stronger gravity pulls the body down fast; FixedUpdate sets it back
							// to 1 on landing.
							GetComponent<Rigidbody2D>().gravityScale = 7.0f;
						}
						AudioSource.PlayClipAtPoint(jumpAudioClip,Camera.main.transform.position,0.1f);
					}
					hasSwiped = true;
				} else {
					
				}
			} else if(touch.phase == TouchPhase.Ended) {
				initialTouch = new Touch();
				hasSwiped = false;
				distance = 0;
			}
		}
		
		// A second tap spends one saved star and asks for the progress bar. Nothing is spent while
		// a bar is active or when no stars are left. In the tutorial the double tap also completes
		// the demo and saves that in PlayerPrefs.
		for(int i = 0; i < Input.touchCount; i++){
			if (Input.GetTouch(i).phase == TouchPhase.Began){
				if(Input.GetTouch(i).tapCount == 2){
					if(Input.GetTouch(i).phase != TouchPhase.Moved && !Constants.isPausePressed) {
						if(!Constants.isProgressBarActive && savedPowerStars > 0) {
							if(!doubleTapOk && downSwipeOk && !Constants.isDemoFinished)
							{
								savedPowerStars = savedPowerStars - 1;
								PlayerPrefs.SetString("savedStars",savedPowerStars.ToString());
								savedPowerStarLabel.text = savedPowerStars.ToString();
								NotificationCenter.DefaultCenter().PostNotification(this,"GenerateProgressbar");
								doubleTap.SetActive(false);
								Time.timeScale = 1.0f;
								doubleTapOk = true;
								
								PlayerPrefs.SetString("demoCheck","demoFinished");
								Constants.isDemoFinished = true;
								AudioSource.PlayClipAtPoint(powerAudioClip,Camera.main.transform.position,0.2f);
							}
							else if(Constants.isDemoFinished)
							{
								savedPowerStars = savedPowerStars - 1;
								PlayerPrefs.SetString("savedStars",savedPowerStars.ToString());
								savedPowerStarLabel.text = savedPowerStars.ToString();
								NotificationCenter.DefaultCenter().PostNotification(this,"GenerateProgressbar");
								AudioSource.PlayClipAtPoint(powerAudioClip,Camera.main.transform.position,0.2f);
							}
						}
						
						if (Input.GetTouch(i).tapCount == 1){
							Debug.Log("Single tap..");
						}
					}
				}
			}
  		}
		
		if(Input.GetMouseButtonDown(0)) {
			
			// A zero-length ray from the clicked world point returns the collider under the
			// pointer; its tag picks the menu action.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			
			if(Constants.isDemoFinished) {
				if(hit.collider != null && hit.transform.gameObject.tag == "Pause") {
					unPausedGameObject.SetActive(true);
					Constants.isPausePressed = true;
					Time.timeScale = 0.0f;
					
					pauseGameObject.SetActive(false);
				}
				else if(hit.collider != null && hit.transform.gameObject.tag == "Play") {
					Constants.isPausePressed = false;
					Constants.isShowTimeController = true;
					// timeScale stays 0 here; the countdown coroutine restores it after three real
					// seconds.
					ResumeGame();
					
					resumeTimeObject.SetActive(true);
					
					unPausedGameObject.SetActive(false);
					pauseGameObject.SetActive(true);
				}
				else if(hit.collider != null && hit.transform.gameObject.tag == "Home")
				{
					Constants.isPausePressed = false;
					Time.timeScale = 1.0f;
					Application.LoadLevel("MenuScene");
				}
				else if(hit.collider != null && hit.transform.gameObject.tag == "Restart")
				{
					Application.LoadLevel("GameScene");
					Constants.isPausePressed = false;
					Constants.ResetVariables();
					Time.timeScale = 1.0f;
				}
				else
				{
				}
			}
			
			
			lastClickTime = Time.time;
			if(isGrounded) {
				
			}
		}
		
		// On Android the back key pauses the game in the same way as the pause button, so only
		// after the tutorial too.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) && Constants.isDemoFinished)
		{
			unPausedGameObject.SetActive(true);
			Constants.isPausePressed = true;
			Time.timeScale = 0.0f;
			pauseGameObject.SetActive(false);
		}
		
		
	}
	
	void FixedUpdate() {
		// Grounded means some collider on groundLayer lies within a 0.07 radius of groundChecker.
		isGrounded = Physics2D.OverlapCircle(groundChecker.position,radius,groundLayer);
		if(isGrounded) {
			doubleJump = false;
		}
		animator.SetBool("isJump",isGrounded);
		animator.SetFloat("velocity", velocity);
		animator.SetBool("isFire", Constants.isFire);
		// Horizontal speed is set on every physics step, and vertical speed is left to jumps and
		// gravity.
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocity, GetComponent<Rigidbody2D>().velocity.y);
		if(isGrounded && GetComponent<Rigidbody2D>().gravityScale != 1) {
			GetComponent<Rigidbody2D>().gravityScale = 1;
		}
		
		if(!Constants.isPlayerDead) {
			// Score grows 0.1 per physics step and is shown truncated, so ten steps add one point.
			runningPoints = runningPoints + 0.1f;
			int score = (int)runningPoints;
			Constants.lastScore = score;
			if(runningPointsLabel != null)
			{
				runningPointsLabel.text = score.ToString();
			}
		}
		else
		{
			
		}
		
		// GAME_STARTED is posted once, on the first physics step.
		if(!running) {
			running = true;
			NotificationCenter.DefaultCenter().PostNotification(this, Constants.GAME_STARTED);
		}
		
		// Each time the score passes 50, 100, 150 and so on, speed and jump rise. With defaults,
		// speed goes 5, 6, 7, 8, 9 and jump goes 5, 5.5, 6, then both stop.
		if(runningPoints > levelIncrement) {
			levelIncrement = levelIncrement + 50.0f;
			if(velocity < MAX_VELOCITY) {
				velocity = velocity + 1.0f;
				Constants.playerVelocity = velocity;
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayerVelocityIncresed");
			}
			if(jumpForce < MAX_JUMP_FORCE) {
				jumpForce = jumpForce + 0.5f;
			}
		}
		
		// Posted on every step until one of the two gift flags is set.
		if(runningPoints > 100 && !Constants.isGiftTaken && !Constants.isGiftHasGenerated) {
			NotificationCenter.DefaultCenter().PostNotification(this, Constants.GENERATE_GIFT);
		}
		
		// Past 300 the speed jumps straight to 10.5, above the stepped cap of 9.
		if(runningPoints > 300 && velocity < HIGH_SPPED) {
			velocity = HIGH_SPPED;
			Constants.playerVelocity = velocity;
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayerVelocityIncresed");
		}
		
		if(checkInternet)
		{
			if(!highScoreReched)
			{
				// lastUserScore starts at 0, so the first friend is looked up as soon as the score
				// passes zero.
				if(int.Parse(runningPointsLabel.text.ToString()) > lastUserScore)
				{
						SetNextUserAvatar();
				}
			}
			else
			{
				userScoreText.GetComponent<Text>().text = ((int)runningPoints).ToString();
			}
		}
		
		if(Constants.isProgressBarActive)
		{
			// The star is shown once per progress-bar activation and turned 3 degrees clockwise
			// each physics step.
			if(!isStarActive) {
				starPowerStar.SetActive(true);
				isStarActive = true;
			}
			
			starPowerStar.transform.Rotate(0,0,-3);
		}
		else
		{
			starPowerStar.SetActive(false);
			isStarActive = false;
		}
	}
	
	void SetNextUserAvatar()
	{
		// Example with two entries: at score 15, entry 1 (score 40) is shown and lastPosition
		// becomes 1. At 41, entry 0 (score 25) is not higher, so it is skipped and lastPosition
		// becomes 2. On the next step lastPosition equals Count, so the player's own avatar is
		// shown.
		if(Constants.userScoreList != null) {
			
			if(lastPosition < Constants.userScoreList.Count)
			{
			
				int lastIndex = Constants.userScoreList.Count - 1;
				Debug.Log("Last user score : "+lastUserScore.ToString());
				if(Constants.userScoreList.Count > 0) {
					
					// Friends are taken from the end of the list backward, lastPosition steps in;
					// an entry is shown only if its score is still above the player's, otherwise
					// it is passed and the next entry is checked next step.
					User user = Constants.userScoreList[lastIndex - lastPosition];

					if(int.Parse(user.Score) > int.Parse(runningPointsLabel.text.ToString()))
					{
						userScoreText.GetComponent<Text>().text = user.Score;
						userAvatar.GetComponent<Image>().sprite = user.UserAvatar;
						lastUserScore = int.Parse(user.Score);
					}
					lastPosition++;
				}
			} else if(lastPosition != 0)
			{
				Debug.Log ("Last position : "+lastPosition.ToString());
				Debug.Log ("Score Array count  : "+Constants.userScoreList.Count.ToString());
				// An empty list never gets here, because lastPosition stays 0.
				userAvatar.GetComponent<Image>().sprite = MonkeyController.meAvatar;
				highScoreReched = true;
			}
		}
	}
	
	/// <summary>
	/// Counts down 3-2-1 on the unscaled clock, because timeScale is still 0 while paused and
	/// scaled time would not advance; timeScale goes back to 1 only after the full three seconds,
	/// and not at all when the game is paused again before that.
	/// </summary>
	IEnumerator Resuming() {
		float pauseTime = Time.realtimeSinceStartup + 3f;
		float number3 = Time.realtimeSinceStartup + 1f;
		float number2 = Time.realtimeSinceStartup + 2f;
		float number1 = Time.realtimeSinceStartup + 3f;
		while (Time.realtimeSinceStartup < pauseTime && !Constants.isPausePressed)
		{
			if(Time.realtimeSinceStartup <= number3)
			{
				resumeText.text = "3";
				resumeText.color = Color.red;
			}
			else if(Time.realtimeSinceStartup <= number2)
			{
				resumeText.text = "2";
				resumeText.color = Color.yellow;
			}
			else if(Time.realtimeSinceStartup <= number1)
			{
				resumeText.text = "1";
				resumeText.color = Color.green;
			} else {
				resumeText.text = "0";
			}
			yield return null;
		}

		// If pause was pressed during the countdown, the game stays frozen, but the countdown
		// display is still hidden.
		if(!Constants.isPausePressed) {
			Time.timeScale = 1.0f;
		}
		resumeTimeObject.SetActive(false);
		Constants.isShowTimeController = false;
	}
	
	public void ResumeGame() {
		StartCoroutine(Resuming());
	}
	
	bool InternetStatus()
	{
		// Any reachability other than NotReachable, whether carrier data or local network, counts
		// as online.
		if(Application.internetReachability != NetworkReachability.NotReachable){
			Debug.Log("Internet connection is available");
			return true;
		}else{
			Debug.Log("Internet connection is not available");
			return false;
		}
	}
	
	void StopDustAnimation()
	{
		dustAnimationObject.SetActive(false);
	}
	
	private void ShowSwipeUpAndSlowDown()
	{
		// Freezing time stops the run until the matching swipe calls Time.timeScale = 1.
		Time.timeScale = 0.0f;
		swipeUp.SetActive(true);
		
		Constants.isFirstTime = false;
	}
	
	private void ShowSwipeDownAndSlow() 
	{
		Time.timeScale = 0.0f;
		swipeDown.SetActive(true);
	}
	
	private void ShowDoubleTapAndSlowPlayer()
	{
		Time.timeScale = 0.0f;
		doubleTap.SetActive(true);
	}
	
	private void OnApplicationPause(bool pauseStatus)
	{
		// pauseStatus is ignored, so both leaving and returning to the app show the pause menu
		// with time frozen, but only after the tutorial.
		if(Constants.isDemoFinished)
		{
			unPausedGameObject.SetActive(true);
			Constants.isPausePressed = true;
			Time.timeScale = 0.0f;
			pauseGameObject.SetActive(false);
		}
	}
}
