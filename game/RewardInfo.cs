/*
 * On start, shows one of three reward panels: one for a club owner, one for a member, and a
 * default for players with no club. For owners, a progress bar fills one unit per tick until it
 * reaches the club's points as a share of 25000.
 */
using UnityEngine;
using System.Collections;

public class RewardInfo : MonoBehaviour {

	public progressBarGUI progress;
	public GameObject ownerReward;
	public GameObject memberReward;
	public GameObject defaultReward;
	
	int progressToReach;
	public float progressFillSpeed = 0.01f;
	void Start () {

		if(progress == null)
		{
			progress = GetComponentInChildren<progressBarGUI>();
		}
		
		 // With no club manager instance, no panel is switched on or off.
		 if(DriftClubManager.instance != null)
            {
               
					if(DriftClubManager.instance.joinedClub != null)
					{
						if(DriftClubManager.instance.joinedClub.club_info.ownerId.Equals(ConfigFile.UserId))
						{
							 //owner
							showOwnerInfo();
						}
						else
						{
							 //member
							 showMemberInfo();
						}
					}
					else
					{
						  //default
						  showDefaultInfo();
					}
				
            }
	}

	void showOwnerInfo()
	{
		if(defaultReward != null) defaultReward.SetActive(false);
		if(memberReward != null) memberReward.SetActive(false);
		if(ownerReward != null) ownerReward.SetActive(true);

		// Points over 25000 give a fraction that becomes a percent; for example, 5000 points gives
		// 0.2 and then 20.
		float percent = (DriftClubManager.instance.joinedClub.club_info.point) / (25000f);
		percent *= 100;


		if(progress != null)
		{
			progress.gameObject.SetActive(true);
			 progress.progress = 0;
			 // Clamp caps the target at 100, and the int cast truncates, so 12.7 becomes 12.
			 progressToReach = (int) Mathf.Clamp(percent,0.0f,100.0f);
			 StopCoroutine(startFilling());
			 StartCoroutine(startFilling());
		}
	}

	 IEnumerator startFilling()
	 {
		// The body runs before the check, so the bar moves by at least one even when the target is
		// 0.
		do{
				  progress.progress++;
				  yield return new WaitForSeconds(progressFillSpeed);
		}while(progress.progress < progressToReach);
	  
	 }

	
	void showMemberInfo()
	{
		if(defaultReward != null) defaultReward.SetActive(false);
		if(ownerReward != null) ownerReward.SetActive(false);
		if(memberReward != null) memberReward.SetActive(true);

		if(progress != null)
		{
			progress.gameObject.SetActive(true);
			 progress.progress = 0;
		}
	}

	void showDefaultInfo()
	{
		if(ownerReward != null) ownerReward.SetActive(false);
		if(memberReward != null) memberReward.SetActive(false);

		if(progress != null)
		{
			progress.gameObject.SetActive(false);
		}

		if(defaultReward != null) defaultReward.SetActive(true);
	}

	void CloseInfo()
	{
		// This removes the whole root hierarchy above this component, not just this object.
		DestroyImmediate(transform.root.gameObject);
	}
	
}
