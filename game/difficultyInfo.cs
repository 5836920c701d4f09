/*
 * When Activate runs, writes a preset of race settings (difficulty, laps, opponents, time and
 * quick-race rewards) to PlayerPrefsWrapper under configurable keys, and mirrors some of them onto
 * optional labels. Start disables the component.
 */
using UnityEngine;

public class difficultyInfo : MonoBehaviour {

	public bool clearPrefsOnStart = true;
	public  string diffkey = "difficulty";
	public  string diffValue;
	
	public string lapKey = "LapNumber";
	public int lapValue = 1;
	public UILabelDynamic lapsLabel;
	
	public string oppKey = "gameAIPlayers";
	public int oppValue;
	public UILabelDynamic oppLabel;
	
	public string timeKey = "time";
	public int timeValue = 30;
	
	public string xpKey = "quickXP";
	public int xpValue = 10;
	public string moneyKey = "quickMoney";
	public int moneyValue = 100;
	public string starKey = "quickStar";
	public int starValue = 15;
	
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
		// The stored game type, "lap" by default, decides which labels get updated below.
		string gameTypeKey = PlayerPrefsWrapper.GetString("selected_gameType", "lap");
		if (!Manager.Instance.Release)Debug.Log("OnClick");
		PlayerPrefsWrapper.SetString(diffkey,diffValue);
		
		
		PlayerPrefsWrapper.SetInt(lapKey,lapValue);
		// The lap label is updated for every game type, practice included.
		if(lapsLabel!=null) lapsLabel.TextKey = lapValue.ToString();
		
		PlayerPrefsWrapper.SetInt(oppKey,oppValue);
		// When the game type is "practice" in any casing, the opponent label is left unchanged,
		// though the value is still stored; the money, XP and star labels below follow the same
		// rule.
		if(oppLabel!=null && gameTypeKey.ToLower()!="practice") oppLabel.TextKey = oppValue.ToString();
		
		PlayerPrefsWrapper.SetInt(timeKey,timeValue);
		
		PlayerPrefsWrapper.SetInt(xpKey,xpValue);
		PlayerPrefsWrapper.SetInt(moneyKey,moneyValue);
		if(moneyLabel!=null && gameTypeKey.ToLower()!="practice") moneyLabel.TextKey = moneyValue.ToString();
		
		PlayerPrefsWrapper.SetInt(xpKey,xpValue);
		if(xpLabel!=null && gameTypeKey.ToLower()!="practice") xpLabel.TextKey = xpValue.ToString();
		
		PlayerPrefsWrapper.SetInt(starKey,starValue);
		if(starLabel!=null && gameTypeKey.ToLower()!="practice") starLabel.TextKey = starValue.ToString();
	}
}
