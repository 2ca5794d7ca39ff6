/*
 * Runs the gift reveal. A tap plays a sound, hides the gift and spawns particles, and after a
 * delay a gift type is picked from Constants.lastScore. Two copies of that gift's prefab then
 * appear and the award counts up on screen. The second label starts from the stored total for that
 * type and counts up alongside. The award and the gift tag are written to Constants.
 */
using UnityEngine;

public class GiftOpenController : MonoBehaviour 
{
	public GameObject[] objects;
	public GameObject continueButton;
	public GameObject particles;
	public GameObject giftObject;
	public GameObject incrementingText;
	public GameObject position;
	public GameObject objectTarget;
	public GameObject giftRefrencePoint;
	public GameObject lastPointsLabel;
	public AudioClip giftAudioClip;
	private float time;
	private bool isContinueShown;
	private int maxPoints;
	private int points;
	private int maxGiftPoints;
	private int giftPoints;
	private int MaxPoints=200;
	private int MinPoints=50;
	private GameObject gift;
	private GameObject giftRefrenceObject;
	private int savedDiamonds;
	
// Use this for initialization
	void Start () 
	{
		time=2f;
		continueButton.SetActive(false);
		incrementingText.GetComponent<TextMesh>().text="0";
		position.SetActive(true);
		incrementingText.SetActive(false);
		lastPointsLabel.SetActive(false);
	}
	
// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// The object needs a collider to receive the tap; the reveal is delayed with Invoke so the
	/// particles play first, using the 2 s set in Start.
	/// </summary>
	void OnMouseDown()
	{
	AudioSource.PlayClipAtPoint(giftAudioClip, Camera.main.transform.position, 0.3f);
	giftObject.SetActive(false);
	Instantiate(particles,giftObject.transform.position,Quaternion.identity);
	Invoke("DisableParticleAndShowGift",time);
	}

	void DisableParticleAndShowGift()
	{
	string giftType= string.Empty;
	// Random.Range with ints excludes the upper bound, so Range(1,3) gives apple or banana and
	// Range(1,4) adds coins. Scores of 300 to 499 are then overridden to coins and 500 or more to
	// diamond; a score of 250, for example, draws from 1 to 3.
	if(Constants.lastScore >= 100 && Constants.lastScore < 150)
	{
	giftType=GetGiftTypeName(Random.Range(1,3));
	}
	else if(Constants.lastScore >= 150 && Constants.lastScore< 220)
	{
	giftType=GetGiftTypeName(Random.Range(1,3));
	}
	else if(Constants.lastScore >= 220 && Constants.lastScore< 300)
	{
	giftType=GetGiftTypeName(Random.Range(1,4));
	}
	else
	{
	giftType=GetGiftTypeName(Random.Range(1,4));
	}
	if(Constants.lastScore >= 300 && Constants.lastScore< 500)
	{
	giftType=GetGiftTypeName(3);  //300 - 500
	}
	if(Constants.lastScore >= 500)
	{
	giftType=GetGiftTypeName(4);  //500  --
	}
	switch(giftType)
	{
	case "coins":
	MaxPoints=300;
	MinPoints=50;
	gift=objects[0];
	break;
	case "banana":
	MinPoints=200;
	MaxPoints=500;
	gift=objects[1];
	break;
	case "apple":
	MinPoints=100;
	MaxPoints=450;
	gift=objects[2];
	break;
	case "diamond":
	MaxPoints=3;
	MinPoints=1;
	gift=objects[3];
	break;
	}
	// The upper bound is exclusive here too: a diamond draws 1 or 2, and coins draw 50 to 299.
	maxPoints=Random.Range(MinPoints,MaxPoints);
	incrementingText.SetActive(true);
	lastPointsLabel.SetActive(true);
	isContinueShown=true;
	continueButton.SetActive(true);
	//instantiating gift which is picked up by the monkey
	giftRefrenceObject = gift;
	Instantiate(gift,position.transform.position,Quaternion.identity);
	Instantiate(giftRefrenceObject,giftRefrencePoint.transform.position,Quaternion.identity);
	// giftPoints starts from the stored total for the gift's tag, and int.Parse throws if that
	// string is not a number. An empty key leaves giftPoints unchanged.
	if(gift.CompareTag("Coin"))
	{
	if(PlayerPrefs.GetString("coinsSaved").ToString() != string.Empty)
	{
	giftPoints=int.Parse(PlayerPrefs.GetString("coinsSaved").ToString());
	}
	}
	else if(gift.CompareTag("Apple"))
	{
	if(PlayerPrefs.GetString("appleSavedPoints").ToString() != string.Empty)
	{
	giftPoints=int.Parse(PlayerPrefs.GetString("appleSavedPoints").ToString());
	}
	}
	else if(gift.CompareTag("Banana"))
	{
	if(PlayerPrefs.GetString("bananaSavedPoints").ToString() != string.Empty)
	{
	giftPoints=int.Parse(PlayerPrefs.GetString("bananaSavedPoints").ToString());
	}
	}
	else if(gift.CompareTag("Diamond"))
	{
	if(PlayerPrefs.GetString("savedDiamonds").ToString() != string.Empty)
	{
	giftPoints=int.Parse(PlayerPrefs.GetString("savedDiamonds").ToString());
	}
	}
	lastPointsLabel.GetComponent<TextMesh>().text=giftPoints.ToString();
	//sending gift information to Constants.cs
	Constants.lastGiftPoints=maxPoints;
	Constants.giftName=gift.tag;
	IncreasePoints();
	}
	

	/// <summary>
	/// Increases the points.
	/// </summary>
	void IncreasePoints()
	{
	// Adds one point per call and reschedules itself 0.01 s later until points reaches maxPoints,
	// so a draw of 120 takes 120 calls.
	if(points<maxPoints)
	{
	points=points+1;
	giftPoints=giftPoints+1;
	lastPointsLabel.GetComponent<TextMesh>().text=giftPoints.ToString();
	incrementingText.GetComponent<TextMesh>().text=points.ToString();
	Invoke("IncreasePoints",0.01f);
	}
	}
	
	/// <summary>
	/// Maps 1 to 4 onto the names the switch above matches; any other value gives an empty string.
	/// </summary>
	private string GetGiftTypeName(int type)
	{
	switch(type)
	{
	case 1:
	return "apple";
	case 2:
	return "banana";
	case 3:
	return "coins";
	case 4:
	return "diamond";
	default:
	return string.Empty;
	}
	}
}
