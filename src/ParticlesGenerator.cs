using UnityEngine;

public class ParticlesGenerator : MonoBehaviour {

	public GameObject particleObject;
	GameObject particleCopy;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this,"EnableParticleSystem");
		// Emission is turned on in particleObject so that each copy starts emitting.
		if (!particleObject.GetComponent<ParticleEmitter>().emit) {
			particleObject.GetComponent<ParticleEmitter>().emit = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Spawns a copy at the sender's position, then stops emission on that copy after
	/// particleObject's maxEnergy seconds.
	/// </summary>
	void EnableParticleSystem(Notification notification) {
		Vector2 particlePosition = notification.sender.transform.position;
		particleCopy = Instantiate (particleObject,particlePosition,Quaternion.identity);
		float timeLeft = particleObject.GetComponent<ParticleEmitter>().maxEnergy;
		Invoke ("StopParticles",timeLeft);
	}

	void StopParticles(){
		particleCopy.GetComponent<ParticleEmitter> ().emit = false;
	}
}
