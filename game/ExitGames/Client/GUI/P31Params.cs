/*
 * Watches whether the app is paused while in a room and forces a disconnect or reconnect once a
 * shared counter passes a timeout. It also holds small helpers for GameObject activity, friend
 * status text and gizmo drawing. ApplicationPauseMonitor keeps its live instance in SP. Update
 * starts a background loop once PhotonHandler.SP exists. That loop and Update share the static
 * timer and pause flags: the loop counts ticks while paused and resets otherwise, and Update
 * reconnects when the count exceeds timeOut while not paused.
 */
using UnityEngine;
using ExitGames.Client.Photon;
using ExitGames.Client.GUI;


public class UltimateBloomPathLocator  : ScriptableObject 
{

}



public class ApplicationPauseMonitor : MonoBehaviour
{
	/// <summary>
	/// Compared against timer, which counts background-loop ticks made while paused.
	/// </summary>
	public float timeOut = 600;
	
	public static ApplicationPauseMonitor SP = null;

	private PhotonHandler ph;

	static private long lastUpdateTime = 0L;
	static private int timer = 0 ;
	static private bool applicationIsPaused = false;
	static private bool editorIsPaused = false;

	static public void CreateGo()
	{
		if ( SP != null ) return;
		new GameObject("ApplicationPauseMonitor", typeof( ApplicationPauseMonitor ));
	}

	protected void Awake ()
	{
		// A newer monitor replaces an older one by destroying the old one's GameObject.
		if ( SP != null && SP != this && SP.gameObject != null ) DestroyImmediate( SP.gameObject);
		SP = this;
		DontDestroyOnLoad(gameObject);

	}
	
	protected void Update () 
	{
		// When switching is off, the background loop is never started, since it is launched only
		// below.
		if( !NetworkLobby.EnableSwitchMasterServer )
			return;

		lastUpdateTime = NetworkLobby.NowSecs;

		if( ph == null && PhotonHandler.SP != null )
		{
			ph = PhotonHandler.SP;
			// Setting ph first keeps this from running again, so the loop starts once per
			// instance; TimerForEver always returns true.
			SupportClass.CallInBackground( ApplicationPauseMonitor.TimerForEver ) ;
		}

		if ( timer > timeOut && !ApplicationIsPaused)
		{	
			Debug.LogError("application is not paused1") ;
			try
			{
				PhotonNetwork.ForceDisconnect();
				PhotonNetwork.ForceConnectUsingSettings(NetworkLobby.photonVersion);
				NetworkingPeer.SendMonoMessage(PhotonNetworkingMessage.OnLeftRoom);
			}
			catch( System.Exception e)
			{
				Debug.LogException( e) ;
			}
			timer = 0;
		}
	
	}

	static private bool ApplicationIsPaused {
		get { return editorIsPaused || applicationIsPaused; }
	}

	public static bool TimerForEver()
	{
        // Outside a room the counter is left as it is.
        if (!PhotonNetwork.inRoom ) return true;

        if ( ApplicationIsPaused )
		{
			Debug.LogError("application is paused") ;
			timer ++;
			// timer isn't reset in this branch, so with timeOut 600 every tick from 601 on
			// disconnects again.
			if( timer > SP.timeOut ) 
			{
				Debug.LogError("application is dead!!!") ;
				try
				{
					PhotonNetwork.ForceDisconnect();
				}
				catch( System.Exception e)
				{
					Debug.LogException( e) ;
				}
			}

		}
		else
		{
            // A pause that ran past timeOut disconnects once on resume; the reset below then
            // clears the count.
            if ( timer > SP.timeOut)
			{
				Debug.LogError("application is not paused2") ;
				try
				{
					PhotonNetwork.ForceDisconnect();
				}
				catch( System.Exception e)
				{
					Debug.LogException( e) ;
				}
			}
			timer = 0;
		}
		return true;

	}

	void OnApplicationPause(bool paused)
	{
		applicationIsPaused = paused;
	}

}


public static class GameObjectExtensions
{
	public static bool GetActive( this GameObject target)
	{
		return target.activeInHierarchy;
	}
}



/// <summary>Container class for info about a particular friend.</summary>
public class FriendInfo
{
    /// <summary>Name of the friend (which you used to find him/her).</summary>
    public string Name { get; protected internal set; }

    /// <summary>Indicates if the friend is currently online. True if so.</summary>
    public bool IsOnline { get; protected internal set; }

    /// <summary>Name of the room the friend is currently in (if any).</summary>
    public string Room { get; protected internal set; }
    /// <summary>
    /// Online with a null or empty Room counts as not in a room.
    /// </summary>
    public bool IsInRoom { get { return this.IsOnline && !string.IsNullOrEmpty(this.Room); } }


    public override string ToString()
    {
        // Online with Room "" prints "on master".
        return string.Format("{0}\t is: {1}", this.Name, !this.IsOnline ? "offline" : this.IsInRoom ? "playing" : "on master");
    }
}

namespace ExitGames.Client.GUI
{
    public class GizmoTypeDrawer
    {
        public static void Draw(Vector3 center, GizmoType type, Color color, float size)
        {
            Gizmos.color = color;

            switch (type)
            {
                case GizmoType.Cube:
                    Gizmos.DrawCube(center, Vector3.one * size);
                    break;

                case GizmoType.Sphere:
                    // Radius is half of size, so a sphere spans the same width as a cube of that
                    // size.
                    Gizmos.DrawSphere(center, size * 0.5f);
                    break;

                case GizmoType.WireCube:
                    Gizmos.DrawWireCube(center, Vector3.one * size);
                    break;

                case GizmoType.WireSphere:
                    Gizmos.DrawWireSphere(center, size * 0.5f);
                    break;
            }
        }
    }
}
