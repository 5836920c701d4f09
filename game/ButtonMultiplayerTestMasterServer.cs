/*
 * Button component that tests the master-server connection and opens the multiplayer menu. On
 * press it records a pending press, finds the lobby, manager and GUI, and, if a NetworkLobby
 * exists, saves "multiplayer" as the game type and loads the "multiplayer_menu" prefab. Unity's
 * master-server callbacks then settle the outcome: success opens the same menu, while any other
 * event, a connection failure or NoResponse shows a red message with the lobby's address and port
 * and schedules deactivation. Every outcome hides the loading overlay under the key "Testing
 * MasterServer".
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Test if there is a connection to the masterserver
/// </summary>
public class ButtonMultiplayerTestMasterServer : MonoBehaviour
{
	private void Start()
	{
		this.lobby = (UnityEngine.Object.FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby);
		this.texture = utiles.findChildByName<UITexture>(base.gameObject, "texture");
		// The button and all its children are deactivated as soon as it starts, so something else
		// has to reactivate it before it can take presses.
		if (base.gameObject.active)
		{
			base.gameObject.SetActiveRecursively(false);
		}
		AppEngineUtility.logEvent("Multiplayer-Join");
	
}

	private void OnPress(bool isPressed)
	{
		// While the public IsChecking flag is set, presses are ignored entirely.
		if (this.IsChecking)
		{
			return;
		}
		// Only the press-down edge does anything; release is ignored.
		if (isPressed)
		{
			// Marks that a press happened, so that OnMasterServerEvent reacts only to events that
			// follow a press.
			this.pressed = true;
			this.lobby = (UnityEngine.Object.FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby);
			this.m = (UnityEngine.Object.FindObjectOfType(typeof(Manager)) as Manager);
			this.gui = (UnityEngine.Object.FindObjectOfType(typeof(GuiManager)) as GuiManager);
			// Without a NetworkLobby in the scene, the press only caches references and sets the
			// flag.
			if (this.lobby)
			{
				PlayerPrefsWrapper.SetString("gameType", "multiplayer");
				CreatePrefabCommand.Do(
					new string[]
						{
							"multiplayer_menu"
						},
					AddToPoolProperty.AddType.ReplaceLast,
					"MainMenuView",
					string.Empty);
			}
		}
	
}

	/// <summary>
	/// Shows the loading overlay under the same key that every result handler passes to
	/// HideLoading; the strings must match or the overlay stays up.
	/// </summary>
	private IEnumerator checking()
	{
		this.m.ShowLoading("Testing MasterServer", true, false, false);
		yield return null;
		yield break;
	}

	private IEnumerator deactivate()
	{
		// Waits one second, then broadcasts DeActivate by message to this object's components.
		yield return new WaitForSeconds(1f);
		base.gameObject.SendMessage("DeActivate");
		yield break;
	}

	private void OnMasterServerEvent(MasterServerEvent msEvent)
	{
		// Events that come without a pending press are ignored, and the flag is cleared so that
		// only the first event after a press is handled.
		if (!this.pressed)
		{
			return;
		}
		this.pressed = false;
		// The string form only stops a coroutine that was started by the same string name.
		base.StopCoroutine("checking");
		// HostListReceived counts as success; every other MasterServerEvent goes down the error
		// path.
		if (msEvent != MasterServerEvent.HostListReceived)
		{
			this.gui.ShowMessage(string.Concat(new object[]
			{
				"OnMasterServerEvent : ",
				msEvent,
				this.lobby.MasterServerIP,
				" \n ",
				this.lobby.MasterServerPort
			}), 7f, Color.red);
			base.StartCoroutine("deactivate");
		}
		else
		{
			PlayerPrefsWrapper.SetString("gameType", "multiplayer");
			CreatePrefabCommand.Do(
				new string[]
				{
					"multiplayer_menu"
				},
				AddToPoolProperty.AddType.ReplaceLast,
				"MainMenuView",
				string.Empty);
		}
		// Runs after either branch, so the overlay is hidden on success and on failure.
		this.m.HideLoading("Testing MasterServer");
	
}

	private void OnFailedToConnectToMasterServer(NetworkConnectionError info)
	{
		// Clears IsChecking so that presses are accepted again.
		this.IsChecking = false;
		base.StopCoroutine("checking");
		base.StartCoroutine("deactivate");
		// The GUI and manager references are looked up lazily because this callback can arrive
		// before OnPress has filled them in.
		if (this.gui == null)
		{
			this.gui = (UnityEngine.Object.FindObjectOfType(typeof(GuiManager)) as GuiManager);
		}
		this.gui.ShowMessage(string.Concat(new object[]
		{
			"failed to connect masterserver",
			this.lobby.MasterServerIP,
			" \n ",
			this.lobby.MasterServerPort
		}), 7f, Color.red);
		// The debug log is written only in non-release builds.
		if (!Manager.Instance.Release)
		{
			Debug.Log("OnFailedToConnectToMasterServer" + this.lobby.MasterServerIP + " \n " + this.lobby.MasterServerPort);
		}
		if (this.m == null)
		{
			this.m = (UnityEngine.Object.FindObjectOfType(typeof(Manager)) as Manager);
		}
		this.m.HideLoading("Testing MasterServer");
	
}

	private void NoResponse()
	{
		// Follows the same steps as the connection-failure path, except that IsChecking is left
		// unchanged.
		base.StartCoroutine("deactivate");
		if (this.gui == null)
		{
			this.gui = (UnityEngine.Object.FindObjectOfType(typeof(GuiManager)) as GuiManager);
		}
		this.gui.ShowMessage(string.Concat(new object[]
		{
			"No Response \n ",
			this.lobby.MasterServerIP,
			" \n ",
			this.lobby.MasterServerPort
		}), 7f, Color.red);
		if (!Manager.Instance.Release)
		{
			Debug.Log("NoResponse" + this.lobby.MasterServerIP + " \n " + this.lobby.MasterServerPort);
		}
		if (this.m == null)
		{
			this.m = (UnityEngine.Object.FindObjectOfType(typeof(Manager)) as Manager);
		}
		this.m.HideLoading("Testing MasterServer");
	
}

	private void OnDestroy()
	{
		// Uses the Manager singleton rather than the cached field, so the overlay is hidden even
		// if no press ever happened.
		Manager.Instance.HideLoading("Testing MasterServer");
	
}

	private NetworkLobby lobby;

	private UITexture texture;

	private Manager m;

	private GuiManager gui;

	/// <summary>
	/// Set on press and cleared by the first master-server event that follows it.
	/// </summary>
	private bool pressed;

	public bool IsChecking;
}
