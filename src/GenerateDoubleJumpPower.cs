/*
 * Drops a double-jump power-up at this object's position on a self-rescheduling timer started by
 * GameHasStarted, with a random delay between timeMin and timeMax. Nothing spawns while the shared
 * game-over flag or the double-jump slider flag is set, and PlayerVelocityIncresed shifts the
 * delay range by speed.
 */
using UnityEngine;

public class GenerateDoubleJumpPower : MonoBehaviour {

	public GameObject jumpPowerObject;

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
		switch ((int)Constants.playerVelocity) {
		case 6:
			timeMin = 6;
			timeMax = 12;
			break;
		case 7:
			timeMin = 5;
			timeMax = 11;
			break;
		case 8:
			timeMin = 5;
			timeMax = 11;
			break;
		default:
			break;
		}
	}

	void GameHasStarted(Notification notification){
		GenerateJumpPower ();
	}

	void GenerateJumpPower () {
		if (!Constants.isGameOver) {
			if (!Constants.isDoubleJumpSliderActive) {
				Instantiate (jumpPowerObject, transform.position, Quaternion.identity);		
			}
		} else {
		}

		// The timer re-arms even when nothing spawned.
		Invoke ("GenerateJumpPower", Random.Range(timeMin, timeMax));
	}
}
