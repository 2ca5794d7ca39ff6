/*
 * Spawns a randomly chosen prefab from obj at this object's position, starting on the game-started
 * notification. Each call reschedules itself after a random delay between timeMin and timeMax. The
 * call keeps rescheduling after game over but skips spawning while Constants.isGameOver is set.
 * Velocity-increase notifications narrow the delay range as Constants.playerVelocity rises.
 */
using UnityEngine;

public class UpperGroundGenerator : MonoBehaviour {

	public GameObject[] obj;
	public float timeMin;
	public float timeMax;
	bool isGameOver;


	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this, Constants.GAME_OVER);
		NotificationCenter.DefaultCenter ().AddObserver (this, Constants.GAME_STARTED);
		NotificationCenter.DefaultCenter ().AddObserver (this, "PlayerVelocityIncresed");
	}

	void GameIsOver(Notification notification) {
		isGameOver = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void PlayerVelocityIncresed(Notification notification) {
		// An exact 10.5 gives 2 to 6 seconds; the switch truncates 10.5 to 10, which matches no
		// case, so that range stays.
		if (Constants.playerVelocity == 10.5f) {
			timeMin = 2f;
			timeMax = 6f;
		}
		// Speeds truncate, so 6.9 counts as 6 and gets 4 to 9 seconds; speeds outside 6 to 8 keep
		// the current range.
		switch ((int)Constants.playerVelocity) {
		case 6:
			timeMin = 4f;
			timeMax = 9f;
			break;
		case 7:
			timeMin = 3.5f;
			timeMax = 8f;
			break;
		case 8:
			timeMin = 3f;
			timeMax = 7f;
			break;
		}
	}
	
	void GameHasStarted(Notification notification) {
		GenerateUpperGround ();
	}
	
	void GenerateUpperGround() {
		if (!Constants.isGameOver) {
			// Integer Random.Range excludes its maximum, so any index from 0 to obj.Length - 1 can
			// be picked.
			Instantiate (obj[Random.Range(0,obj.Length)], transform.position, Quaternion.identity);
		} else {
			
		}
		Invoke ("GenerateUpperGround", Random.Range (timeMin, timeMax));
		
	}
}
