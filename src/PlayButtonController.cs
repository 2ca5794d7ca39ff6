using UnityEngine;

public class PlayButtonController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Constants.ResetVariables runs before GameScene loads, so the new scene starts after that
	/// reset.
	/// </summary>
	void OnMouseDown() {
		Constants.ResetVariables ();
		Application.LoadLevel ("GameScene");
	}
}
