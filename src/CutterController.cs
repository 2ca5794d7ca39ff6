/*
 * Moves a spinning hazard leftward and, when it hits the player, decides whether the hazard or the
 * player is destroyed. A one-shot save flag, a static three-second grace flag and an active
 * progress bar each let the player survive. Otherwise the player is hidden and game over is set.
 * Each outcome stores a position in Constants and posts a notification before the cutter
 * deactivates itself.
 */
using UnityEngine;

public class CutterController : MonoBehaviour {

	public AudioClip enemyBlastClip;
	public AudioClip playerBlastClip;

	public float velocity = -5f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void FixedUpdate(){
		if(!Constants.isPausePressed){
			// Only the x component is set; y is carried over from the body, so gravity still acts
			// vertically.
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (velocity, GetComponent<Rigidbody2D> ().velocity.y);
		}
		// The 3 degrees of spin per physics step keep going even while paused.
		transform.Rotate(0,0,3);
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.CompareTag("Player")){
			Debug.Log("Player touched with cutter");

		}
	}
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.CompareTag("Player")){
			if(Constants.isSaveButtonClicked == true){
				Constants.isSaveButtonClicked = false;
				Constants.position =  coll.gameObject.transform.position;
				NotificationCenter.DefaultCenter().PostNotification(this,"EnemyDied");
				gameObject.SetActive(false);
				// isSaved is static, so this three-second grace window covers every cutter, not
				// just this one.
				isSaved = true;
				Invoke("PutIsSaveFasle",3.0f);

			}else if(isSaved == true){
				AudioSource.PlayClipAtPoint(enemyBlastClip, Camera.main.transform.position,0.3f);
				Constants.position =  gameObject.transform.position;
				NotificationCenter.DefaultCenter().PostNotification(this,"EnemyDied");
				gameObject.SetActive(false);

			}else if(Constants.isProgressBarActive == true){
				AudioSource.PlayClipAtPoint(enemyBlastClip, Camera.main.transform.position,0.3f);
				Constants.position =  gameObject.transform.position;
				NotificationCenter.DefaultCenter().PostNotification(this,"EnemyDied");
				gameObject.SetActive(false);
			}else{
				AudioSource.PlayClipAtPoint(playerBlastClip, Camera.main.transform.position,0.3f);
				Constants.position =  coll.gameObject.transform.position;
				NotificationCenter.DefaultCenter ().PostNotification (this, Constants.PLAYER_DEAD);
				coll.gameObject.SetActive(false);
				Constants.isGameOver = true;
				gameObject.SetActive(false);
			}
		}
	}
	private void PutIsSaveFasle(){
		isSaved = false;
	}
	private static bool isSaved = false;
}
