/*
 * Spawns power stars at this object's position in a self-rescheduling loop. The game-started
 * handler places the first star, and each spawn queues the next after a random delay between
 * timeMin and timeMax. Once Constants.isGameOver is set, no further Invoke is queued, so the loop
 * ends.
 */
using UnityEngine;

public class PowerstarGenerator : MonoBehaviour {

	public GameObject obj;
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
	}

	void GameHasStarted(Notification notification) {
		GeneratePowerStar ();
	}

	void GeneratePowerStar() {
		if (!Constants.isGameOver) {
			Instantiate (obj, transform.position, Quaternion.identity);
			Invoke ("GeneratePowerStar", Random.Range (timeMin, timeMax));
		} else {
		}

	}

}
