using UnityEngine;

public class ParticlesGenerator : MonoBehaviour {

	public GameObject particleObject;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this,"EnableParticleSystem");
		// Emission is turned back on here because StopParticles switches it off on particleObject
		// itself.
		if (!particleObject.GetComponent<ParticleEmitter>().emit) {
			particleObject.GetComponent<ParticleEmitter>().emit = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Spawns a copy at the sender's position, then stops emission on particleObject after its
	/// maxEnergy seconds.
	/// </summary>
	void EnableParticleSystem(Notification notification) {
		Vector2 particlePosition = notification.sender.transform.position;
		Instantiate (particleObject,particlePosition,Quaternion.identity);
		float timeLeft = particleObject.GetComponent<ParticleEmitter>().maxEnergy;
		Invoke ("StopParticles",timeLeft);
	}

	void StopParticles(){
		particleObject.GetComponent<ParticleEmitter> ().emit = false;
	}
}
