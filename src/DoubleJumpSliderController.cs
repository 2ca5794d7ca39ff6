/*
 * Runs the double-jump countdown bar. Update watches a one-shot flag, refills the slider to 100
 * and starts a drain that reschedules itself. At zero or game over the drain clears the
 * double-jump-active flag and hides the object. The bar's x follows positionObject: 5 units ahead
 * while the progress bar is active and 0.5 otherwise, set on activation and again by
 * notifications.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleJumpSliderController : MonoBehaviour {
	
	public GameObject positionObject;
	private bool isShowSlider = false;
	private bool positionChangedOnActive;
	private bool positionChangedOnDeactive;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if(Constants.isShowDoubleJumpSlider == true){
			Constants.isShowDoubleJumpSlider = false;
			gameObject.GetComponent<Slider> ().value = 100;
			// This first drain tick is scheduled with powerProgressLevel as it stands before the
			// read below, so a newly saved level applies from the next tick.
			DecreaseSlider ();
			
			//check notifications
			CheckNotifications();
			if(Constants.isProgressBarActive == true){
				changePositionOnaActive();
			}else{
				changePositionOnDeactive();
			}

			// The saved upgrade level is the tick interval in seconds. An empty value falls back
			// to 1, and non-numeric text makes float.Parse throw.
			if(PlayerPrefs.GetString("jumpPowerUpgradeLevel").ToString() != string.Empty){
				powerProgressLevel = float.Parse(PlayerPrefs.GetString("jumpPowerUpgradeLevel").ToString());
			}else{
				powerProgressLevel = 1;
			}
		}
			
	}
	void DecreaseSlider(){
		if (Constants.isGameOver == false) {
			float sliderValue = gameObject.GetComponent<Slider> ().value;
			if (sliderValue > 0) {
				// Each tick removes 0.15. If the slider's range holds 100, reaching zero takes 667
				// ticks (100 / 0.15 rounded up), about 667 seconds at level 1.
				gameObject.GetComponent<Slider> ().value = sliderValue - 0.15f;

				Invoke ("DecreaseSlider", powerProgressLevel);	
				Constants.isDoubleJumpSliderActive = true;
			} else {
				Constants.isDoubleJumpSliderActive = false;
				this.gameObject.SetActive (false);
			}
		} else {
			Constants.isDoubleJumpSliderActive = false;
			this.gameObject.SetActive (false);
		}

	}
	void CheckNotifications(){
		NotificationCenter.DefaultCenter ().AddObserver (this, "StarProgessIsActive");
		NotificationCenter.DefaultCenter ().AddObserver (this, "StarProgressIsDeactive");

	}
	private void StarProgessIsActive(Notification notification){
		gameObject.GetComponent<Slider>().transform.position = new Vector3(positionObject.transform.position.x + 5,gameObject.GetComponent<Slider>().transform.position.y,gameObject.GetComponent<Slider>().transform.position.z);
	}
	private void StarProgressIsDeactive(Notification notification){
		gameObject.GetComponent<Slider>().transform.position = new Vector3(positionObject.transform.position.x + 0.5f,gameObject.GetComponent<Slider>().transform.position.y,gameObject.GetComponent<Slider>().transform.position.z);
	}
	private void changePositionOnaActive(){
		gameObject.GetComponent<Slider>().transform.position = new Vector3(positionObject.transform.position.x + 5,gameObject.GetComponent<Slider>().transform.position.y,gameObject.GetComponent<Slider>().transform.position.z);

	}
	private void changePositionOnDeactive(){
		gameObject.GetComponent<Slider>().transform.position = new Vector3(positionObject.transform.position.x + 0.5f,gameObject.GetComponent<Slider>().transform.position.y,gameObject.GetComponent<Slider>().transform.position.z);
	}
	private float powerProgressLevel;
}
