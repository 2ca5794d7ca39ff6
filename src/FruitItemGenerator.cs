using System;
using UnityEngine;

/// <summary>
/// Fruit spawns at this object's position on a timer that starts with the game-started
/// notification. It reschedules itself without end, and game over only stops it from creating
/// fruit.
/// </summary>
public class FruitItemGenerator : MonoBehaviour {

	// FRUITS ARRAY TO INSTANTIATE 
	public GameObject [] obj;
	
	// TIME MIN AND MAX USED FOR TIME INTERVAL
	public float timeMin;
	public float timeMax;
	
	// BOOLEAN TO CHECK IF THE GAME IS OVER OR NOT
	private bool isGameOver;

	// Use this for initialization
	private void Start () {
		// ASSIGNING THE NOTIFICATION CENTER BROADCASTING THE EVENTS 
		NotificationCenter.DefaultCenter().AddObserver(this, Constants.GAME_OVER);
		// The notification names appear to map to handler methods here. GameHasStarted is the only
		// one that starts the spawn timer.
		NotificationCenter.DefaultCenter().AddObserver(this, Constants.GAME_STARTED);
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayerVelocityIncresed");
	}

	// THIS METHOD WILL RUN FOR THE FIRST NOTIFICATION AS THE GAME IS OVER 
	private void GameIsOver (Notification notification) {
		// This field is set but never read. Spawning is gated by Constants.isGameOver instead.
		isGameOver = true;
	}

	// Update is called once per frame
	private void Update () {
		
	}

	// METHOD RELATED TO THE TIME INCREASE
	private void PlayerVelocityIncresed (Notification notification) {
		// IF THE PLAYER VELOCITY HAS CROSSED TO 10.5 THEN THE MAX AND MIN TIME WILL CHANGE HENCE MORE FREQUENT FRUIT 
		// WILL BE GENERATED
		if (Constants.playerVelocity == 10.5f) {
			// A speed of exactly 10.5 gives the shortest interval, 1 to 2 seconds. The switch
			// below checks only the truncated values 6, 7 and 8, so it never overrides this one.
			timeMin = 1.0f;
			timeMax = 2.0f;
		}

		// The speed is truncated before matching. For example, 7.9 counts as 7 and gives 1.5 to
		// 3.5 seconds. Speeds outside these cases keep the last interval.
		switch ((int)Constants.playerVelocity) {
		case 6:
			timeMin = 2.0f;
			timeMax = 4.0f;
			break;
		case 7:
			timeMin = 1.5f;
			timeMax = 3.5f;
			break;
		case 8:
			timeMin = 1.0f;
			timeMax = 3.0f;
			break;
		}
	}

	// ON THE NOTIFICATION OF GAMESTARTED , THE METHOD WILL EXECUTE
	private void GameHasStarted (Notification notification) {
		// INVOKING METHOD GENERATE FRUIT ITEMS
		GenerateFruitItems();
	}

	// FRUIT GENERATION METHOD 
	private void GenerateFruitItems () {
		// IF THE GAME IS NOT OVER , INSTANTIATING THE FRUITS
		if (!Constants.isGameOver) {
			// Random.Range with ints excludes the upper bound, so the index runs from 0 to
			// obj.Length - 1. An empty array throws here.
			Instantiate (obj [UnityEngine.Random.Range (0, obj.Length)], transform.position, Quaternion.identity);
		}

		// INVOKING THE METHOD , IT IS COMPARABLE TO RECURSION METHOD
		Invoke ("GenerateFruitItems", UnityEngine.Random.Range (timeMin, timeMax));
	}
}
