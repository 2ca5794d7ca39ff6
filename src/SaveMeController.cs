/*
 * Runs the save-me countdown shown after the player dies. When Constants.isShowSaveBar is raised,
 * Update restarts the slider countdown and sets a new diamond price. Clicking the button pays from
 * the diamonds kept in PlayerPrefs and marks the save. The next step of DecreaseSaveMeSlider then
 * either revives the player on fresh ground, or, if the slider ran out, hides the prompt and shows
 * the game-over camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveMeController : MonoBehaviour {

	bool isSaveButtonClicked;

	public Text diamondText;
	public Text diamondLeftText;
	public GameObject player;
	public GameObject cameraGameOver;

	GameObject saveMeObject;
	public GameObject groundObject;
	public GameObject positionOfGround;
	public GameObject upperGroundObject;
	public GameObject positionOfPlayer;
	public GameObject postionOfUpperGround;
	int diamondToSave;
	int diamondLeft;
	/// <summary>
	/// Draining 100 at 0.1 per step gives about 1000 steps of 0.2 seconds each.
	/// </summary>
	private float sliderValue = 100f;

	// Use this for initialization
	void Start () {
		saveMeObject = transform.parent.gameObject;
		diamondText.text = "00000";
		this.gameObject.GetComponent<Slider>().value = sliderValue;
		DecreaseSaveMeSlider ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Constants.isShowSaveBar) {
			Constants.isShowSaveBar = false;
			saveMeObject = transform.parent.gameObject;
			this.gameObject.GetComponent<Slider>().value = sliderValue;
			// Cancelling first keeps a single countdown chain; restarting without it would add a
			// second Invoke loop and drain twice as fast.
			CancelInvoke ("DecreaseSaveMeSlider");
			DecreaseSaveMeSlider ();
			// Each pass through this block doubles the previous price, except the first pass
			// (savedTimes 0), which charges 1.
			diamondToSave = Constants.lastDiamondForSave * 2;
			if (Constants.savedTimes == 0) {
				diamondToSave = 1;
			}
			diamondText.text = diamondToSave.ToString ();
			// Parsing the displayed text stores the same integer as the base for the next
			// doubling.
			Constants.lastDiamondForSave = int.Parse (diamondText.text.ToString ());
			Constants.savedTimes += 1;
			// An empty saved string means no diamonds yet, so the balance is 0.
			if (PlayerPrefs.GetString ("savedDiamonds").ToString () != string.Empty) {
				diamondLeft = int.Parse (PlayerPrefs.GetString ("savedDiamonds").ToString ());
			} else {
				diamondLeft = 0;
			}
			diamondLeftText.text = diamondLeft.ToString ();
		}
	}

	public void OnClickSaveMeButton() {
		// Only marks the save and deducts the price; the revive itself happens when the next
		// countdown step sees the flag.
		if (diamondLeft >= diamondToSave) {
			setSaveButton(true);
			diamondLeft = diamondLeft - diamondToSave;
			PlayerPrefs.SetString ("savedDiamonds", diamondLeft.ToString());
		}
	}

	void DecreaseSaveMeSlider() {
		float x = this.gameObject.GetComponent<Slider>().value;
		// Counting continues only while the slider is positive and no save is marked.
		if(x > 0 && !getSaveButton()) {
			this.gameObject.GetComponent<Slider>().value = x - 0.1f;
			Invoke("DecreaseSaveMeSlider",0.2f);
		}
		else if (getSaveButton()) {
			setSaveButton(false);
			// Both branches revive the player the same way; only the second raises
			// Constants.isSaveButtonClicked, which PutSaveAsFalse clears 3 seconds later.
			if(Constants.isTouchedWithPlayerDestroyer) {
				Constants.isTouchedWithPlayerDestroyer = false;
				player.SetActive(true);
				player.transform.position = positionOfPlayer.transform.position;
				Instantiate(groundObject,positionOfGround.transform.position,Quaternion.identity);
				Instantiate(upperGroundObject,postionOfUpperGround.transform.position,Quaternion.identity);
			} else {
				Constants.isTouchedWithPlayerDestroyer = false;
				Constants.isSaveButtonClicked = true;
				player.SetActive(true);
				player.transform.position = positionOfPlayer.transform.position;
				Instantiate(groundObject,positionOfGround.transform.position,Quaternion.identity);
				Instantiate(upperGroundObject,postionOfUpperGround.transform.position,Quaternion.identity);
			}
			// Restores normal time and clears the death flags before hiding the prompt.
			Time.timeScale = 1.0f;
			Constants.isGameOver = false;
			Constants.isPlayerDead = false;
			saveMeObject.SetActive(false);
			// Update consumes this flag the next time this object is active.
			Constants.isShowSaveBar = true;
			CancelInvoke("DecreaseSaveMeSlider");
			Invoke("PutSaveAsFalse",3f);
		}
		else {
			// The countdown ran out without a save.
			saveMeObject.SetActive(false);
			cameraGameOver.SetActive(true);
		}
	}

	void PutSaveAsFalse () {
		Constants.isSaveButtonClicked = false;
	}

	public void setSaveButton(bool isSaveButtonClicked) {
		this.isSaveButtonClicked = isSaveButtonClicked;
	}

	public bool getSaveButton() {
		return isSaveButtonClicked;
	}

}
