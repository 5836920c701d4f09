/*
 * Displays a saved day count against _max as a label and progress bar. Awake blanks both, and
 * Start and Refresh then run GetRewardReturn, which reads the count from PlayerPrefsWrapper under
 * rewardKey. Clicking opens ProfileCarsGui via GuiManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardMeter : MonoBehaviour {
				public UILabelDynamic pbLabel_MonthlyReturn;
				public progressBarGUI pbGui_MonthlyReturn;
				
				public string rewardKey="RewardDays";
				public int _max=30; 
				private static RewardMeter _instance;
				
				public static RewardMeter instance {
								get {
												if (!_instance) {
																_instance=FindObjectOfType(typeof(RewardMeter)) as RewardMeter;
												}
												return _instance;
								}
				}
				
				void Awake() {
								pbLabel_MonthlyReturn.TextKey="-";
								pbGui_MonthlyReturn.progress=0;
				}
				
				void Start() {
								Refresh();
				}
				
				public void Refresh() {
								StopCoroutine("GetRewardReturn");
								StartCoroutine("GetRewardReturn");
				}
				
				IEnumerator GetRewardReturn() {
								int rewardDays=PlayerPrefsWrapper.GetInt(rewardKey);

								// For example, 12 days of 30 gives 0.4, so the label reads 12/30
								// and progress is 40.
								float percentage=((float)rewardDays)/((float)_max);
				
								pbLabel_MonthlyReturn.TextKey=rewardDays+"/"+_max;
								pbGui_MonthlyReturn.progress= Mathf.RoundToInt(percentage*100);
								
								yield break;
				}
				
				void OnClick() {
								// Does nothing if an object with that name already exists.
								if (GameObject.Find("ProfileCarsGui")) {
												return;
								}
								
								GuiManager.SetGui("ProfileCarsGui","");
				}
}
