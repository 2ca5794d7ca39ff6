using UnityEngine;

public class Scroll : MonoBehaviour {

	public float offset;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Modulo keeps the offset within one texture width; e.g. offset 0.5 at 3 s gives 1.5 % 1 =
		// 0.5.
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * offset % 1, 0);
	}
}
