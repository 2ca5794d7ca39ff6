/*
 * On contact with a collider tagged Player, plays the pickup sound at the camera, hides the gift,
 * sets the shared isGiftTaken flag, posts EnableParticleSystem with the gift's position and spawns
 * a particle burst there.
 */
using UnityEngine;

public class GiftController : MonoBehaviour {

	public GameObject gameObject;
	public AudioClip giftAudioClip;
	public GameObject particleAnimation;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.CompareTag ("Player")) {
			AudioSource.PlayClipAtPoint (giftAudioClip, Camera.main.transform.position, 0.5f);
			gameObject.SetActive (false);
			Constants.isGiftTaken = true;
			NotificationCenter.DefaultCenter().PostNotification (this, "EnableParticleSystem", gameObject.transform.position);
			GameObject particles = Instantiate (particleAnimation, gameObject.transform.position, Quaternion.identity);
			particles.GetComponent<ParticleEmitter> ().emit = true;
			// A maxEnergy of 2 caps each particle's lifetime.
			particles.GetComponent<ParticleEmitter> ().maxEnergy = 2;
		}
	}
}
