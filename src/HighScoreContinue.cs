/*
 * Posts IsHighScoreTapDown to the NotificationCenter when this object is tapped, unless the static
 * share-dialog flag set by HighScoreController is on.
 */
using UnityEngine;

/// <summary>
/// High score continue.
/// </summary>
public class HighScoreContinue : MonoBehaviour 
{
    public static bool isShareDialogActive = false;

	void Start () 
	{
	}
	
	void Update () 
	{
	}

	void OnMouseDown()
	{
        if (!isShareDialogActive)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "IsHighScoreTapDown");
        }
	}
}
