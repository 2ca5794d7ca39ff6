using UnityEngine;

public class ShopIconController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unlike the play button, no Constants reset happens before ShopScene loads.
	/// </summary>
	void OnMouseDown () {
		Application.LoadLevel ("ShopScene");
	}
}
