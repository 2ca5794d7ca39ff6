using UnityEngine;
using UnityEngine.UI;

public class PowerStarController : MonoBehaviour {
	
	public GameObject star;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only the player collects a star; the star is deactivated, not destroyed.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if (other.CompareTag ("Player")) {
			this.gameObject.SetActive (false);
			if (!Constants.isProgressBarActive) {
				NotificationCenter.DefaultCenter().PostNotification(this, "GenerateProgressbar");
			}
		}
	}
	
}
