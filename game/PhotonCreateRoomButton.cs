/*
 * Creates a Photon room for the track stored under gameTrack and then calls a named method on the
 * sender. Create adds this component to the sender, stores the callback names and presses it at
 * once.
 */
using UnityEngine;
using System.Collections;

public class PhotonCreateRoomButton : MonoBehaviour 
{
    public UILabel serverLabel;

	[HideInInspector]
	public GameObject sender;
	[HideInInspector]
	public string onSucceed;
	[HideInInspector]
	public string onFailed;

	void Start () 
    {
        logFlurry();
	}

    void logFlurry()
    {
    }
	
	void OnEnable () 
    {
       
    }

    IEnumerator create()
    {
        // Runs on the lobby and is yielded here, so onSucceed is sent only after Create_Room's
        // coroutine ends.
        yield return NetworkLobby.Instance.StartCoroutine(NetworkLobby.Instance.Create_Room(PlayerPrefsWrapper.GetString("gameTrack")));
		sender.SendMessage (onSucceed);

    }

	public void OnPress(bool isPressed)
	{
		if (isPressed)
		{
            PlayerPrefsWrapper.SetInt("A9", 1);
            StartCoroutine(create());
		}
	}

	public static void Create(GameObject sender, string onFinishCall, string onFailCall)
	{
		PhotonCreateRoomButton creator = sender.AddComponent<PhotonCreateRoomButton> ();
		creator.sender = sender;
		creator.onSucceed = onFinishCall;
		creator.onFailed = onFailCall;

		creator.OnPress (true);
	}
}
