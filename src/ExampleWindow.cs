/*
 * A store test window that persists across scenes. It initialises the Soomla store with
 * ExampleAssets and polls one item's balance every secTime seconds to set greenCubeIAPOwned. It
 * also draws buttons to buy that item, restore purchases and reload the scene.
 */
using UnityEngine;
using Soomla.Store;
public class ExampleWindow : MonoBehaviour {
	
	public Transform cube;
	public float totTime;
	public float secTime = 2;

	public bool greenCubeIAPOwned = false;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.transform.gameObject);

		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreIntitialized;
		SoomlaStore.Initialize(new ExampleAssets());
	}
	public void onSoomlaStoreIntitialized() {
	}

	void OnLevelWasLoaded(int level) {
		if(level == 1){
			cube = GameObject.Find("testCube").transform;
		}

	}
	
	// Update is called once per frame
	void Update () {
			
		
		// totTime holds the next check time. timeSinceLevelLoad restarts at zero on each load but
		// totTime persists, so after a scene change checks pause until the new clock passes the
		// old deadline.
		if(Time.timeSinceLevelLoad > totTime) {
			CheckIAP_PurchaseStatus();
			totTime = Time.timeSinceLevelLoad + secTime;	
		}
		
		if (cube!=null) {
			if(greenCubeIAPOwned == false) {

			}
			if(greenCubeIAPOwned == true) {



			}
			

		}
	}
	void CheckIAP_PurchaseStatus() {
		Debug.Log (StoreInventory.GetItemBalance ("turn_green_item_id"));
		if(StoreInventory.GetItemBalance("turn_green_item_id") >= 1) {
			
			// The flag is never set back to false here, so ownership sticks for this object's
			// lifetime.
			greenCubeIAPOwned = true;
		}
	}
	void OnGUI() {
		if(GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.4f, 150, 150), "Make green?")) {
			try {
				Debug.Log("attempt to purchase");
				StoreInventory.BuyItem("turn_green_item_id");
			} catch (System.Exception e) {
				UnityEngine.Debug.Log("SOOMLA/UNITY" + e.Message);
			}
		}


		if(GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.8f, 150, 150), "Restore\nPurchases")) {
			try {
				SoomlaStore.RestoreTransactions();
			} catch (System.Exception e) {
				UnityEngine.Debug.Log("SOOMLA/UNITY" + e.Message);
			}
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.8f, 150, 150), "Restart")) {
			Application.LoadLevel(Application.loadedLevel);
		}


	}
}
