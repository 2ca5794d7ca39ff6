using UnityEngine;

/// <summary>
/// Each fruit carries one of the two object fields. A field left null skips that branch, so one
/// collider can count as an apple, a banana or both.
/// </summary>
public class FruitController : MonoBehaviour {

	// GAMEOBJECTS OF THE FRUITS THAT ARE GENERATED
	public GameObject	appleGameObject;
	public GameObject	bananaGameObject;
	
	// AUDIO CLIP OF THE FRUIT COLLECTING 
	public AudioClip	audioFruitCollecting;
	
	// THE PARTICLE EFFECTS HAS TO BE SET THROUGH EDITOR
	public GameObject sparktParticles;

	// Use this for initialization
	private void Start () {
	}

	// Update is called once per frame
	private void Update () {
	}

	// THIS METHOD IS RESPONSIBLE FOR CHECKING WHICH FRUIT WAS COLLECTED ACCORDING TO THE FRUIT OBJECT ASSIGNED
	private void OnTriggerEnter2D(Collider2D other) {
		// firstly checking if the colliding object is tagged as player ok not 
		if (other.gameObject.CompareTag ("Player")) {
			// IF THE APPLE OBJECT IS ASSIGNED 
			if (appleGameObject != null) {
				// PLAY A AUDIO CLIP AT THE POINT OF THE MAIN CAMERA
				AudioSource.PlayClipAtPoint(audioFruitCollecting, Camera.main.transform.position, 0.17f);
				// Only UnityException is caught here. The fruit is still hidden and still counted
				// when the sparkle fails, because those lines come after the catch.
				try {
					// INSTANTIATING THE PARTICLE SYSTEM AT THE FRUIT COLLECTED
					GameObject particles = Instantiate(sparktParticles, appleGameObject.transform.position, Quaternion.identity);
					// EMIT THE PARTICLE EFFECT
					particles.GetComponent<ParticleEmitter>().emit = true;
				}
				catch (UnityException e) {
					// The sparkle is best effort: a failure is logged and collection goes on.
					Debug.Log("Error in instantiating particle : " + e.Message);
				}
				
				// SET THE APPLE GAMEOBJECT TO BE FALSE TO REMOVE FROM SCENE
				appleGameObject.SetActive(false);
				// POST A NOTIFICATION AS THE APPLE IS INCREASED   
				NotificationCenter.DefaultCenter().PostNotification(this, Constants.INCREASE_APPLES);
			}

			// IF THE BANANA OBJECT IS ASSIGNED 
			if (bananaGameObject != null) {
				// PLAY A AUDIO CLIP AT THE POINT OF THE MAIN CAMERA
				AudioSource.PlayClipAtPoint(audioFruitCollecting, Camera.main.transform.position, 0.17f);
				// Same handling as for the apple. The banana is still hidden and counted when the
				// sparkle throws UnityException.
				try {
					// INSTANTIATING THE PARTICLE SYSTEM AT THE FRUIT COLLECTED
					GameObject particles = Instantiate(sparktParticles, bananaGameObject.transform.position, Quaternion.identity);
					// EMIT THE PARTICLE EFFECT
					particles.GetComponent<ParticleEmitter>().emit = true;
				}
				catch (UnityException e) {
					Debug.Log("Error in instantiating particle : " + e.Message);
				}

				// SET THE BANANA GAMEOBJECT TO BE FALSE TO REMOVE FROM SCENE
				bananaGameObject.SetActive(false);
				
				// POST A NOTIFICATION AS THE BANANA IS INCREASED  
				NotificationCenter.DefaultCenter().PostNotification(this, Constants.INCREASE_BANANAS);
			}
		}
	}
}
