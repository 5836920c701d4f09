using UnityEngine;
using System.Collections;

//used to test if servers are avilible before sending next state message

public class ConnectingTesting : MonoBehaviour
{
    public UILabel message;

	void Start ()
	{
	
	}

    void OnEnable()
    {
        StartCoroutine("testConnection");
    }


    /// <summary>
    /// Resets the lobby, shows the reachability result, then hides this panel after about one
    /// second.
    /// </summary>
    IEnumerator testConnection()
    {
        NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;
        
        // Assumes a lobby is present; none would throw here and end the check.
        lobby.NextState("InitState");
        message.text = "checking connection";
        ConnectionTesterStatus result = Network.TestConnection();
        // The test runs in the background: the status is read again until it is determined.
        while (result == ConnectionTesterStatus.Undetermined)
        {
            yield return new WaitForSeconds(0.1f);
            result = Network.TestConnection();
        }
        message.text = result.ToString();

        Debug.Log("ConnectingTesting : " + result.ToString());

        yield return new WaitForSeconds(0.9f);
        gameObject.SetActiveRecursively(false);
    }

    void OnDisable()
    {
        // Stops a pending check so that enabling the panel again starts a fresh one.
        StopAllCoroutines();
    }

	void Update ()
	{
		
	}
}
