/*
 * Runs a five-second countdown panel for one car, then shows an ad playlist and destroys itself.
 * StartTimer must be called first: it activates the object, resets the time and binds the car
 * button to the garage grid when that grid is found. Update drains the time every frame and calls
 * UpdateTimer once per second. Close removes the panel without showing the ad.
 */
using UnityEngine;

public class AdsPlaylist : MonoBehaviour {

	
	public  UILabel  textLabel;
	public  CarButton  carButton;
	public  progressBarGUI progressBar;
	bool  startTimer;
	float elapsed;
	private string carId;
    float interval = 1.0f;
    float totalTime = 5;
    float remainingTime = 5;
	
	// Use this for initialization
	void Start () {
	
	}
	public void  StartTimer ( string  cId ){
		carId = cId;
		gameObject.SetActive(true);
		startTimer = true;
       totalTime = 5;
	    remainingTime = 5;
        textLabel.text = ((int)(remainingTime)).ToString();
		// At the start the ratio is 5/5, so the bar begins at 100.
		progressBar.progress = (int)(remainingTime / totalTime * 100);

		GameObject inst = GameObject.Find("_Inst_GarageScene");
		
		if(inst != null)
		{
			GameObject carView = utiles.findChildByName(inst, "carView", false);
			
			UIGridSelected grid = utiles.findChildByName<UIGridSelected>(carView, "camera", false);
			
			if(grid != null)
			{
				carButton.grid = grid;
				carButton.SetCar(cId);				
			}
		}
	}
	
	public void  FinishTimer (){
		startTimer = false;
		
		AdManager.ShowAdPlaylist();
	    UnityEngine.Object.Destroy(gameObject);
	}
	
	void  OnDestroy (){
	}
	
	public void Close(){
		UnityEngine.Object.Destroy(gameObject);
	}
	
	// Update is called once per frame
	void  Update (){
		if(!startTimer)
			return;
		
		remainingTime -= Time.deltaTime;
		progressBar.progress = ((int)( (remainingTime / totalTime) * 100));
		elapsed += Time.deltaTime;
        // Text and the finish check run on one-second ticks, so the end can lag zero by under a
        // second.
        if (elapsed >= interval) {
            elapsed = 0;
            UpdateTimer ();
        }
	}
	
	 void  UpdateTimer (){
	   if (remainingTime <= 0){
          FinishTimer ();
          return;
	   }
	    // Ceil keeps the label from showing zero early; 4.2 seconds left displays 5.
	    textLabel.text =((int)(Mathf.Ceil(remainingTime))).ToString();
	}
}
