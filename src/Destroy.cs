/*
 * A player entering this trigger ends the run: the object four parents up is hidden, the game-over
 * and fall flags are set, and the save-me prompt is shown. Anything else that enters is
 * deactivated.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {
	
	public AudioClip playerFallClip;

	public GameObject gameOverCamera;
	public GameObject saveMeObject;
	void Start () {
	}
	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Player")){
			AudioSource.PlayClipAtPoint(playerFallClip, Camera.main.transform.position,0.5f);

			// This chain expects the player collider to sit exactly four levels below the object
			// to hide.
			GameObject parent = other.gameObject.transform.parent.gameObject;
			GameObject grandparent = parent.transform.parent.gameObject;
			GameObject greatGrandparent = grandparent.transform.parent.gameObject;
			GameObject root = greatGrandparent.transform.parent.gameObject;
			root.SetActive (false);

			Constants.isGameOver = true;
			Constants.isTouchedWithPlayerDestroyer = true;
			saveMeObject.SetActive (true);
			Constants.isShowSaveBar = true;
		}else{
			other.gameObject.SetActive(false);
		}
	}
}
