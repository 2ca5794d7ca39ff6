using UnityEngine;

public class ContinueButtonController : MonoBehaviour {

  
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Needs a collider on this object. It posts the notification CameraGameOver observes, then
    /// sets the flag.
    /// </summary>
    void OnMouseDown()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "ContinueButtonClicked");
        Constants.isContinueClicked = true;
    }

}
