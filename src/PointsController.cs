using UnityEngine;

/// <summary>
/// Counts the fruit picked up in this run for the game-over screen.
/// </summary>
public class PointsController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, Constants.INCREASE_APPLES);
		NotificationCenter.DefaultCenter().AddObserver(this, Constants.INCREASE_BANANAS);
	}

	void IncreaseApples(Notification notification) {
		Constants.lastApples++;
	}

	void IncreaseBananas(Notification notification) {
		Constants.lastBananas++;
	}
}
