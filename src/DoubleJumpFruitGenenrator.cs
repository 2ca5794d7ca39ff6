/*
 * Once the game-started notification arrives, spawns a random prefab from obj at this position, at
 * random intervals between timeMin and timeMax.
 */
using UnityEngine;

public class DoubleJumpFruitGenenrator : MonoBehaviour {

	public GameObject[] obj;
	public float timeMin;
	public float timeMax;

	private bool isGameOver;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this, Constants.GAME_OVER);
		NotificationCenter.DefaultCenter ().AddObserver(this,Constants.GAME_STARTED);
	}
	void GameIsOver(Notification notification){
		isGameOver = true;
	}
	// Update is called once per frame
	void Update () {

	}
	void GameHasStarted(Notification notification){
		GenerateFruitItems ();
	}
	void GenerateFruitItems(){
		if (Constants.isGameOver == false) {
			if (Constants.isDoubleJumpSliderActive == true) {
				Instantiate(obj[Random.Range(0,obj.Length)],transform.position,Quaternion.identity);
			}

		}
		// The call is rescheduled every time, so the loop keeps ticking after game over. It spawns
		// only while the game runs and the double-jump slider is active.
		Invoke ("GenerateFruitItems",Random.Range(timeMin,timeMax));
	}
}
