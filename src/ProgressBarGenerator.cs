/*
 * Shows the star power bar when a GenerateProgressbar notification arrives, which
 * PowerStarController posts on pickup. It raises the flag that ProgressBarController's Update
 * polls, refills the slider, activates it and posts StarProgessIsActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarGenerator : MonoBehaviour {

	public GameObject progressBar;
    public GameObject positionOfProgressBar;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this,"GenerateProgressbar");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void GenerateProgressbar (Notification notification) {
		Constants.showStarProgressBar = true;
		progressBar.GetComponent<Slider>().value = 100f;
		progressBar.SetActive(true);
		NotificationCenter.DefaultCenter().PostNotification(this,"StarProgessIsActive");
	}
}
