/*
 * Drains the star power slider. Update polls Constants.showStarProgressBar, which
 * ProgressBarGenerator raises, and consumes it. It then refills the slider to 100 and starts
 * DecreasePowerBar, which lowers the value by 0.15 every powerProgressLevel seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarController : MonoBehaviour {

	float powerProgressLevel;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Constants.showStarProgressBar) {
			Constants.showStarProgressBar = false;
			this.gameObject.GetComponent<Slider>().value = 100f;
			// The step interval comes from the saved upgrade level string, defaulting to one
			// second when nothing is saved; 100 at 0.15 per step takes 667 steps.
			if(PlayerPrefs.GetString("starPowerUpgradeLevel").ToString() != string.Empty) {
				powerProgressLevel = float.Parse(PlayerPrefs.GetString("starPowerUpgradeLevel").ToString());
			} else {
				powerProgressLevel = 1.0f;
			}
			DecreasePowerBar();
		}
	}

	void DecreasePowerBar() {
		if(!Constants.isGameOver) {
		float x = this.gameObject.GetComponent<Slider>().value;
		if(x > 0) {
			this.gameObject.GetComponent<Slider>().value = x - 0.15f;
			Invoke("DecreasePowerBar",powerProgressLevel);
			Constants.isProgressBarActive = true;
		}
		else {
			// Once the bar is empty it hides itself and posts StarProgressIsDeactive.
			Constants.isProgressBarActive = false;
			this.gameObject.SetActive (false);
			NotificationCenter.DefaultCenter().PostNotification (this, "StarProgressIsDeactive");
		}
		} else {
				// If the game ends mid-drain, the bar hides without posting.
				Constants.isProgressBarActive = false;
				this.gameObject.SetActive (false);
		}
	}

}
