using UnityEngine;

public class UpperGroundCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each player entry flips isUpperGround, so two entries restore the earlier value.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if (other.CompareTag ("Player")) {
			if (Constants.isUpperGround) {
				Constants.isUpperGround = false;
			} else {
				Constants.isUpperGround = true;
			}
		}
	}
}
