using UnityEngine;

/// <summary>
/// Turns on the power bar when a pickup asks for it.
/// </summary>
public class DoubleJumpSliderGenerator : MonoBehaviour {
	
	public GameObject jumpProgressObject;
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this, "GenerateJumpProgressBar");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void GenerateJumpProgressBar(Notification notification){
		// The flag has to be set before the object is activated so the slider's Update sees it.
		Constants.isShowDoubleJumpSlider = true;
		jumpProgressObject.SetActive(true);

	}
}
