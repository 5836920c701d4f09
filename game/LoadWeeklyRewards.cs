/*
 * Opens the profile rewards screen on click unless one is already present.
 */
using UnityEngine;

public class LoadWeeklyRewards : MonoBehaviour
{
	void Start()
	{
	}
	
	void OnClick()
	{
		if(GameObject.Find("ProfileRewardsGui"))
			return;
		GuiManager.PushGui("ProfileRewardsGui","ProfilePage");
	}
}
