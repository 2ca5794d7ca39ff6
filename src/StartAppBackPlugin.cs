using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {


	// Use this for initialization
	void Start () {
		StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
		// Quits only when the StartApp back handler returns false for this object's name.
		if (Input.GetKeyUp (KeyCode.Escape) && !StartAppWrapper.onBackPressed (gameObject.name))
			exit();

	}

	void exit() {
		//Close the app with a regular exit procedure.
		Application.Quit();
	}
}
