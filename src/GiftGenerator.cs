/*
 * Clones its own object when a generate-gift notification arrives, keeping at most one gift
 * pending, and allows another after 7 seconds unless the gift was taken.
 */
using UnityEngine;

public class GiftGenerator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, Constants.GENERATE_GIFT);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void GenerateGift(Notification notification){
		if (!Constants.isGiftHasGenerated) {
			Instantiate (this.gameObject, transform.position, Quaternion.identity);	
			Constants.isGiftHasGenerated = true;
			Invoke ("CheckIfGirftHasBeenTaken", 7.0f);
		}
	}

	void CheckIfGirftHasBeenTaken(){
		if (!Constants.isGiftTaken) {
			Constants.isGiftHasGenerated = false;
		}
	}
}
