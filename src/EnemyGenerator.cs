/*
 * After game start, spawns a random enemy prefab at random intervals and stops for good once
 * Constants.isGameOver is set. Velocity notifications narrow the interval as the player speeds up.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {

	public GameObject[] obj;
	public float timeMin;
	public float timeMax;

	private bool isGameOver;
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this, Constants.GAME_OVER);
		NotificationCenter.DefaultCenter ().AddObserver(this,Constants.GAME_STARTED);
		NotificationCenter.DefaultCenter().AddObserver(this,"PlayerVelocityIncresed");
	}
	void GameIsOver(Notification notification){
		isGameOver = true;
	}
	// Update is called once per frame
	void Update () {

	}
	void PlayerVelocityIncresed(Notification notification){
		// The cast truncates, so any speed from 6.0 up to just under 7 gives 3–8 seconds. 10.5
		// must match exactly, and speeds outside these brackets leave the interval unchanged.
		if ((int)Constants.playerVelocity == 6) {
			timeMin = 3;
			timeMax = 8;
		}
		if ((int)Constants.playerVelocity == 7) {
			timeMin = 2;
			timeMax = 7;
		}
		if ((int)Constants.playerVelocity == 8) {
			timeMin = 2;
			timeMax = 6;
		}
		if (Constants.playerVelocity == 10.5f) {
			timeMin = 2;
			timeMax = 5;
		}
	}
	void GameHasStarted(Notification notification){
		GenerateEnemy ();
	}
	void GenerateEnemy(){
		if (Constants.isGameOver == false) {
			Instantiate(obj[Random.Range(0,obj.Length)],transform.position,Quaternion.identity);

			Invoke ("GenerateEnemy",Random.Range(timeMin,timeMax));
		}
	}
}
