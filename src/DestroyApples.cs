using UnityEngine;

/// <summary>
/// Removes fire apples that reach this trigger.
/// </summary>
public class DestroyApples : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("FireApple")){
			Destroy(other.gameObject);
		}
	}
}
