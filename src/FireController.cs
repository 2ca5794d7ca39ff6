using UnityEngine;

public class FireController : MonoBehaviour {
	// VELOCITY OF THE PROJECTILE ON THE X_AXIS AND Y_AXIS
	public float	speedX,speedY;

	// TRANSFORM FOR THE PROJECTILE THAT IS TO BE USED
	public Transform	Target, Projectile, firePosition;

	private Transform	myTransform;
	
	// FIRING ANGLE AND GRAVITY - DOESN'T HAS ANY WORK AS YET
	public float firingAngle = 30.0f;
	public float gravity = 9.8f;

	// Use this for initialization
	private void Start () {

	}

	// Update is called once per frame
	private void Update () {

	}
	
	/// <summary>
	/// Runs every physics step, so the body's velocity is held at a constant speedX, speedY and any
	/// gravity or collision change is overwritten. The shared fire flag is cleared on each step.
	/// </summary>
	private void FixedUpdate() {
		// SETTING THE VELOCITY OF THE PROJECTILE IN RIGIDBODY
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (speedX, speedY);

		Constants.isFire = false;
	}
}
