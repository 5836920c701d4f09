/*
 * Hides the object named TellAFriend at start and shows or hides it on each click. The icon child
 * is enabled while the object is hidden, and icon_d while it is shown.
 */
using UnityEngine;

public class ShareButtonToggle : MonoBehaviour {
	public GameObject toggleTarget = null; 	
	UITextureDynamic icon ;
	UITextureDynamic icon_d ;

	void Start () { 
		toggleTarget = GameObject.Find("TellAFriend");
		if ( toggleTarget != null )
		{
			toggleTarget.SetActiveRecursively(false);
		}
		icon = this.transform.FindChild("icon").gameObject.GetComponent<UITextureDynamic>();
		icon_d = this.transform.FindChild("icon_d").gameObject.GetComponent<UITextureDynamic>();
	} 

	void OnClick () { 
		// Clicks do nothing when the object was not found at start.
		if ( toggleTarget == null ) 
		{ 
			return; 
		} 		

		if ( toggleTarget.active == false ) 
		{ 
			icon.enabled = false;
			icon_d.enabled = true;

			toggleTarget.SetActiveRecursively(true); 
		} 
		else 
		{ 
			icon.enabled = true;
			icon_d.enabled = false;

			toggleTarget.SetActiveRecursively(false); 
		} 
	} 

}
