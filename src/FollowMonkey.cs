using UnityEngine;

public class FollowMonkey : MonoBehaviour {
	// THIS SCRIPT IS RESPONSIBLE FOR KEEPING THE CAMERA FOLLOWING THE PLAYER

	// TRANSFORM OF THE PLAYER THAT IS BEING ASSIGNED IN THE EDITOR
	public Transform monkey;
	// PITCH VARIABLE TO SET THE PITCH OF THE CAMERA OBJECTS
	private float audioPitch;

	// A VARIABLE TO SET UP THE SEPARATION OF THE CAMERA FROM THE PLAYER OBJECT
	public float separation = 3f;

	// Use this for initialization
	private void Start () {
		// ASSIGNING THE VALUE OF THE AUDIO SOURCE PITCH TO THE PITCH VARIABLE
		audioPitch = GetComponent<AudioSource>().pitch;
	}

	// Update is called once per frame
	private void Update () {
		// KEEPING THE TRANSFORM OF THE CAMERA OBJECT ON THE X_AXIS TO THE MONKEY'S X_AXIS + SOME DIFFERENCE
		transform.position =  new Vector3(monkey.position.x+separation , transform.position.y, transform.position.z);

		// IF THE GAMEOVER CONDITION IS TRUE , LOWER THE VOLUME AND MAKE THE AUDIO PITCH LITTLE BIT FAST 
		if (Constants.isGameOver) {
			// Volume and pitch are set on every frame while the game is over. The pitch read in
			// Start is not put back here, so it stays at 1.1 until the scene reloads.
			GetComponent<AudioSource>().volume = 0.15f;
			GetComponent<AudioSource>().pitch = 1.1f;
		}
	}
}
