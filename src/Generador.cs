/*
 * Spawns a randomly picked prefab from obj at this object's position, then re-arms itself after a
 * random delay between timeMin and timeMax. GameHasStarted starts the loop, PlayerVelocityIncresed
 * adjusts the delay range by Constants.playerVelocity, and spawns are skipped while the shared
 * game-over or pause flag is set.
 */
using UnityEngine;

public class Generador : MonoBehaviour {

	public GameObject[] obj;
	public float timeMin, timeMax;

	private bool isGameOver;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, Constants.GAME_OVER);
		NotificationCenter.DefaultCenter().AddObserver(this, Constants.GAME_STARTED);
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayerVelocityIncresed");
	}

	void GameIsOver(Notification notification){
		isGameOver = true;
	}

	// Update is called once per frame
	void Update () {
	}

	void PlayerVelocityIncresed(Notification notification){
		if (Constants.playerVelocity == 10.5f) {
			timeMin = 1.4f;
			timeMax = 2.5f;
		}
		// Casting truncates, so a speed of 7.9 picks case 7 (2 to 3 seconds); unmatched speeds
		// keep the current range.
		switch ((int)Constants.playerVelocity) {
			case 6:
				timeMin = 2;
				timeMax = 3;
				break;
			case 7:
				timeMin = 2;
				timeMax = 3;
				break;
			case 8:
				timeMin = 2;
				timeMax = 2.7f;
				break;
			default:
				break;
		}
	}

	void GameHasStarted(Notification notification){
		GenerateGround ();
	}

	void GenerateGround () {
		if (!Constants.isGameOver) {
			if (!Constants.isPausePressed) {
				Instantiate (obj[Random.Range(0, obj.Length)], transform.position, Quaternion.identity);		
			}
		} else {
		}

		Invoke ("GenerateGround", Random.Range(timeMin, timeMax));
	}
}
