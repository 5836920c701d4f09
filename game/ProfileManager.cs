using UnityEngine;

/// <summary>
/// Signs the player in through the sign-in service.
/// </summary>
public class ProfileManager : MonoBehaviour
{
	/// <summary>Gets the results of the sign-in as messages.</summary>
	public GameObject forwardTo;

	/// <summary>A refusal is sent to forwardTo as OnError with the service's reason.</summary>
	public void DoLogIn(string userName, string password)
	{
		string error = SignIn.LogIn(userName, password);
		if (error != null && forwardTo)
		{
			forwardTo.SendMessage("OnError", error, SendMessageOptions.DontRequireReceiver);
		}
	}
}
