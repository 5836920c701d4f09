/*
 * Chooses between high- and low-detail object sets at start by comparing the device quality score
 * with this component's threshold. It activates one set and deactivates the other.
 */
using UnityEngine;


/// <summary>
/// This script set active hd or sd object based on quality manager
/// </summary>
public class SetQuality : MonoBehaviour {


	public GameObject[] hdObjects;
	public GameObject[] sdObjects;
	
	/// <summary>
	/// The threshold is exclusive. With 50, a device quality of 51 shows hdObjects, while exactly
	/// 50 shows sdObjects.
	/// </summary>
	public int quality = 50;

	// Use this for initialization
	void Start () 
	{
		setQuality();
	}

	void setQuality()
	{
		if (QualityManager.DeviceQuality > quality)
		{

			for (int i=0; i<hdObjects.Length; i++)
			{
				// Empty array slots are skipped rather than causing an error.
				if (hdObjects[i] == null)
					continue;
				
				hdObjects[i].SetActive(true);

			}

			for (int i=0; i<sdObjects.Length; i++)
			{
				if (sdObjects[i] == null)
					continue;
				sdObjects[i].SetActive(false);
			}

		}
		else
		{			
			for (int i=0; i<hdObjects.Length; i++)
			{
				if (hdObjects[i] == null)
					continue;
				
				hdObjects[i].SetActive(false);

			}

			for (int i=0; i<sdObjects.Length; i++)
			{
				
				if (sdObjects[i] == null)
					continue;
				sdObjects[i].SetActive(true);
			}
		
		}

	}
}

[System.Serializable]
public class QualityRange
{
	public GameObject[] Objects;
	public int Quality;

}
