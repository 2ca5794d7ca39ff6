/*
 * Double-jump pickup: when the player touches it, it plays a sound, hides itself, enables double
 * jump and spawns a particle burst.
 */
using UnityEngine;

public class DoubleJumpPowerController : MonoBehaviour {

	public GameObject doubleJumpSlider;
	public AudioClip jumpPowerClip;
	public GameObject particleAnimation;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Player")){
			AudioSource.PlayClipAtPoint(jumpPowerClip, Camera.main.transform.position,0.4f);
			gameObject.SetActive(false);

			Constants.isDoubleJumpActive = true;

			GameObject particles = Instantiate(particleAnimation,gameObject.transform.position,Quaternion.identity);
			particles.GetComponent<ParticleEmitter> ().emit = true;
			particles.GetComponent<ParticleEmitter> ().maxEnergy = 2.0f;
	
			// The slider is requested only when none is running, so a pickup while a slider is
			// active does not refill it.
			if(Constants.isDoubleJumpSliderActive == false){
				NotificationCenter.DefaultCenter().PostNotification (this, "GenerateJumpProgressBar");
			}

		}
	}
}
