/*
 * Shows one multiplayer host row and keeps its ping figure current. Every instance adds itself to
 * a static list in Awake and leaves it in OnDestroy. Fix fills the labels from the sibling
 * HostInformation and records the host's first IP, then either shows a ping already cached for
 * that IP or queues the row. Each instance's Start runs its own UpdatePings loop, which walks the
 * shared list, serves queued rows first, and writes each finished ping to both the shared IP cache
 * and the pinged row's label. A row's ipAdress is set only in Fix, so Fix is expected to run
 * before the loop reaches that row.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MultiplayerUpdateHostIcon : MonoBehaviour
{
    /// <summary>
    /// Every live row, in creation order; UpdatePings cycles through it by index.
    /// </summary>
    private static List<MultiplayerUpdateHostIcon> allHostIcons = new List<MultiplayerUpdateHostIcon>();
    /// <summary>
    /// Rows that had no cached ping when Fix ran; UpdatePings pings these ahead of the round-robin
    /// order.
    /// </summary>
    private static List<MultiplayerUpdateHostIcon> allHostNotPinggedIcons = new List<MultiplayerUpdateHostIcon>();

    /// <summary>
    /// Last measured ping per IP string, shared by all rows so a row refilled by Fix can show a
    /// result measured earlier.
    /// </summary>
    private static Dictionary<string, int> allPings = new Dictionary<string, int>();

    public UILabelDynamic hostLabel;
	public UITextureDynamic trackIcon;
	public UITextureDynamic difficultyIcon;
	public UITextureDynamic modeIcon;
	public UILabelDynamic playersLabel;
    public UILabelDynamic pingLabel;

    private TrackListData tracksData;
    private ModeListData modes;
    private DifficultyListData difficulties;

    public string trackFile = "tracksList";

    private string ipAdress;

    void Awake()
    {
        allHostIcons.Add(this);

        tracksData = TrackListData.Get();
        modes      = ModeListData.Get();
        difficulties = DifficultyListData.Get();
    }

    void Start()
    {
        StartCoroutine(UpdatePings());
    }

    /// <summary>
    /// Returns true only when the host comment contains '['; the text after it is read as ip:port
    /// up to ']', and a missing ':' or ']' or a non-numeric port makes it throw.
    /// </summary>
    private bool isPorxyAddress(HostData host)
    {
        string comment = host.comment;

        int startIndex = comment.IndexOf("[");
        if (startIndex < 0)
            return false;

        comment = comment.Remove(0, startIndex + 1);
        int seperatorIndex = comment.IndexOf(":");

        string ip = comment.Remove(seperatorIndex);
        comment = comment.Remove(0, seperatorIndex + 1);

        int endIndex = comment.IndexOf("]");
        int port = int.Parse(comment.Remove(endIndex));

        return true;
    }

    public void Fix()
    {
        HostInformation hInfo = gameObject.GetComponent<HostInformation>();
        if(hInfo.hostData == null)
            return;

        string nameTemp = hInfo.hostData.gameName;
		// Names longer than 10 characters are cut to their first 10, e.g. 'FriendlyMatch' becomes
		// 'FriendlyMa'.
		if(nameTemp.Length > 10)
		{
			nameTemp = nameTemp.Remove(10);
		}
		
        hostLabel.TextKey = nameTemp;

        trackIcon.File = TrackListData.GetDataOf(hInfo.level).icon;
        modeIcon.enabled = false;
        difficultyIcon.enabled = false;

        playersLabel.TextKey = hInfo.hostData.connectedPlayers + "/" + hInfo.hostData.playerLimit;

        // A blank placeholder stays until a cached or fresh ping replaces it.
        pingLabel.TextKey = " ";

        ipAdress = hInfo.hostData.ip[0];
        if (allPings.ContainsKey(ipAdress))
        {
            pingLabel.TextKey = allPings[ipAdress].ToString();
        }
        else if (allHostNotPinggedIcons.IndexOf(this) < 0)
        {
            allHostNotPinggedIcons.Add(this);
        }
    }


    private IEnumerator _update(HostInformation  hInfo)
    {
        while (true)
        {
            Ping pingChecker = new Ping(hInfo.hostData.ip[0]);
            float oldTime = Time.realtimeSinceStartup;

            while (!pingChecker.isDone)
            {
                float t = Time.realtimeSinceStartup;
                if (t - oldTime > 5.0f)
                    break;

                yield return new WaitForSeconds(1.0f);
            }

            if (pingChecker.isDone)
            {
                int ping = pingChecker.time;
                pingLabel.TextKey = ping.ToString();
                Debug.Log(" ping to host " + playersLabel.TextKey + " is " + ping.ToString());
            }

            pingChecker.DestroyPing();

            yield return new WaitForSeconds(1.0f);
        }
    }

    private IEnumerator UpdatePings()
    {
        int pIndex = 0;
        while (true)
        {
            // Wraps to the start after the last row; the list holds at least the running instance,
            // which registered itself in Awake, and Unity stops this coroutine when that instance
            // is destroyed.
            if(pIndex >= allHostIcons.Count)
                pIndex = 0;

            MultiplayerUpdateHostIcon hpIcon = allHostIcons[pIndex];

            // check anyone not pinnged, ping first
            if (allHostNotPinggedIcons.Count != 0)
            {
                hpIcon = allHostNotPinggedIcons[0];
                allHostNotPinggedIcons.Remove(hpIcon);
            }
            else
            {
                // The round-robin index advances only when no queued row was served, so serving a
                // queued row does not skip anyone's regular turn.
                pIndex++;
            }

            Ping pingChecker = new Ping(hpIcon.ipAdress);
            float oldTime = Time.realtimeSinceStartup;

            // Polls once a second and gives up once more than 5 seconds have passed, so an
            // unanswered ping is dropped after about six seconds and the label and cache keep
            // their old values.
            while (!pingChecker.isDone)
            {
                float t = Time.realtimeSinceStartup;
                if (t - oldTime > 5.0f)
                    break;

                yield return new WaitForSeconds(1.0f);
            }

            if (pingChecker.isDone)
            {
                int ping = pingChecker.time;
                // Insert or overwrite, so each IP keeps only its latest time in milliseconds.
                if (allPings.ContainsKey(pingChecker.ip))
                {
                    allPings[pingChecker.ip] = ping;
                }
                else
                {
                    allPings.Add(pingChecker.ip, ping);
                }
                hpIcon.pingLabel.TextKey = ping.ToString();
                Debug.Log(" ping to host " + hpIcon.hostLabel.TextKey + " is " + ping.ToString());
            }

            // The Ping is released whether or not it finished.
            pingChecker.DestroyPing();
        }
    }

    private void OnSelectItem()
    {
    
    }

    private void OnUnSelectItem()
    {

    }

    void OnDestroy()
    {
        // Dropping the row from both lists keeps later passes of UpdatePings from picking it.
        allHostIcons.Remove(this);
        if (allHostNotPinggedIcons.IndexOf(this) >= 0)
            allHostNotPinggedIcons.Remove(this);
    }
}
