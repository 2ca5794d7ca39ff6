/*
 * Counts a TextMesh number down by one every 0.1 seconds until it reaches minText. It then hides
 * this object and restores Time.timeScale to 1.
 */
using UnityEngine;
using System.Collections;

public class TimeCounterController : MonoBehaviour {

	public TextMesh countingText;
	private int minText;
	private bool resumeIn3Seconds;
	private float first, second, third;
	// Use this for initialization
	void Start () {

	}

	void Awake() {
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator PlayTheCoroutine()
	{
		yield return new WaitForSeconds(2);
		Debug.Log ("Enter in the coroutine");
	}


	void showTimeCounter() {
		// The text must hold an integer. minText is never assigned here, so it stays 0: from 3 the
		// counter shows 2, 1, 0, then hides on the following call.
		int x = int.Parse (countingText.text.ToString ());
		if (x > minText) {
			x--;
			countingText.text = x.ToString();
			Debug.Log ("Value of x : " + x.ToString());
			Invoke ("showTimeCounter", 0.1f);
		} else  {
			this.gameObject.SetActive(false);
			Time.timeScale = 1.0f;
		}
	}


}
