/*
 * When Activate runs, stores the chosen game type name under a configurable key and shows it on a
 * label. For "practice" it also sets the opponent, money, XP and star labels to 0. Start disables
 * the component.
 */
using UnityEngine;

public class gameTypeInfo : MonoBehaviour {

	public bool clearPrefsOnStart = true;
	public string key = "gameLogicType";
	public string name;
	
	
	public UILabelDynamic gameTypeLabel;
	public UILabelDynamic oppLabel;
	public UILabelDynamic moneyLabel;
	public UILabelDynamic xpLabel;
	public UILabelDynamic starLabel;
	
	// Use this for initialization
	void Start () {
		Debug.LogError("prepare to delete. should i keep this ");
		this.enabled = false;
	}
	
	void Activate ()
	{	
		if (!Manager.Instance.Release)Debug.Log("OnClick");
		PlayerPrefsWrapper.SetString(key,name);
		
		if(gameTypeLabel!=null) gameTypeLabel.TextKey = name;
		
		
		// The check ignores case, so "Practice" matches; other game types leave those four labels
		// unchanged.
		if(name.ToLower()=="practice"){
			if(oppLabel!=null) oppLabel.TextKey = 0.ToString();
			if(moneyLabel!=null) moneyLabel.TextKey = 0.ToString();
			if(xpLabel!=null) xpLabel.TextKey = 0.ToString();
			if(starLabel!=null) starLabel.TextKey = 0.ToString();
		}
	}
}
