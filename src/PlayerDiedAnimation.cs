/*
 * Plays a death animation for the player or an enemy. On either death notification it spawns a
 * copy of its own object at Constants.position, sets the isPlayerDead animator flag, and schedules
 * a stop 0.6 seconds later. A player death then hides this object and shows the save-me prompt; an
 * enemy death destroys it instead.
 */
using UnityEngine;

public class PlayerDiedAnimation : MonoBehaviour {

	public GameObject animGameObject;
	public GameObject cameraGameOver;
	public GameObject saveMeObject;
	Animator animator;
	Animation animation;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this,Constants.PLAYER_DEAD);
		NotificationCenter.DefaultCenter ().AddObserver (this, "EnemyDied");
		animator = this.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void PlayerIsDead (Notification notification){
	    Instantiate (this.gameObject,Constants.position,Quaternion.identity);
		animator.SetBool("isPlayerDead",true);
		Invoke ("StopAnimation",0.6f);
	}

	void StopAnimation() {
		animator.SetBool ("isPlayerDead", false);
		animator.Stop ();
		this.gameObject.SetActive (false);
		// Raising isShowSaveBar makes SaveMeController's Update reset and restart its countdown
		// when it next runs.
		Constants.isShowSaveBar = true;
		saveMeObject.SetActive (true);
	}

	void EnemyDied (Notification notification){
		Instantiate (this.gameObject,Constants.position,Quaternion.identity);
		animator.SetBool("isPlayerDead",true);
		Invoke ("StopEnemyAnimation",0.6f);
	}

	void StopEnemyAnimation() {
		animator.SetBool ("isPlayerDead", false);
		animator.Stop ();
		Destroy (this.gameObject);
		}

}
