/*
 * Compares an entered key with a fixed value; on a match it stores the key and loads scene 1. A
 * previously saved key is checked on Awake, so a stored valid key skips entry.
 */
using UnityEngine;

public class enterCDKey : MonoBehaviour {
	
	private bool 		userHasHitReturn = false;
	public 	 UILabel 	cdkeylabel;
	string cdkeyvalue = string.Empty;
	string checkvalue = string.Empty;
	string keyValue = "CD_KEY_PLACEHOLDER";
	public UILabel wrongAnswer;
	
	
	bool checkCDKeyValue(bool saveit)
	{	
		bool success = false;
		if (cdkeyvalue ==  keyValue)
				success  = true;
		
		if (success) 
		{
			
			if (saveit)
				EncryptedPlayerPrefs.SetString("CDKey",cdkeyvalue);
		
			Application.LoadLevel(1);
		}
		return success;
	}

	void Start () 
	{
		
	}
	
	void Awake()
	{
		wrongAnswer.gameObject.GetComponent<UILabelDynamic>().enabled=false;
		wrongAnswer.enabled=false;
		

		cdkeyvalue = EncryptedPlayerPrefs.GetString("CDKey");
		checkCDKeyValue(false);
		cdkeyvalue = string.Empty;
	}
	
	void OnClick()
	{
		cdkeyvalue= cdkeylabel.text;
		if(!checkCDKeyValue(true))
		{
			// After a failed check, checkvalue equals the entry, so the branch below plays the
			// wrong-answer animation on each failed click.
			checkvalue=cdkeyvalue;
		}
		if(checkvalue!=string.Empty)
		{
			if(checkvalue==cdkeyvalue)
			{
				wrongAnswer.animation.Play();
			}
			
			else
			{
				checkvalue=string.Empty;
			}
			
		}
		
	}
}
