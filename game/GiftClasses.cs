/*
 * Holds replies from an inventory and gift service as plain data. An inventory reply carries items
 * and two lists of gift requests. Each request compares the first part of the current user's id
 * with its sender and recipient, caches its numeric time, and can turn itself into JSON with
 * LitJson.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryReply
{
    public List<InventoryItem> items;
    public List<GiftRequest> requests;
    public List<GiftRequest> receiveRequests;
    public string error;
}

public class InventoryItem
{
    public string produdctID;
    public int quantity;
}

[System.Serializable]
public class GiftRequest
{
    public int id;
    public string productID;
    public string from;
    public string fromName;
    public string to;
    public string toName;
    public string message;
    public int status;
    public string time;
    public bool isReceived
    {
        get
        {
            // True only when the user is the recipient but not the sender, so a gift to oneself
            // counts as neither received nor sent.
            return !utiles.GetFirstPartId(ConfigFile.UserId).Equals(utiles.GetFirstPartId(from)) && utiles.GetFirstPartId(ConfigFile.UserId).Equals(utiles.GetFirstPartId(to));
        }
    }

    public bool isSent
    {
        get
        {
            return utiles.GetFirstPartId(ConfigFile.UserId).Equals(utiles.GetFirstPartId(from)) && !utiles.GetFirstPartId(ConfigFile.UserId).Equals(utiles.GetFirstPartId(to));
        }
    }

    public Texture2D image;

    public bool imageDownloaded;

    public bool imageDownloading;

    /// <summary>
    /// -1 marks a time that has not been parsed yet.
    /// </summary>
    long _time = -1;
    public long timeInLong
    {
        get
        {
            if (_time == -1)
            {
                // Parsed from the time string on first read only, so later changes to time are not
                // picked up.
                _time = System.Convert.ToInt64(time);
            }

            return _time;
        }
    }

    public string ToJson()
    {
        return LitJson.JsonMapper.ToJson(this);
    }
}

public class SendGiftReply
{
	public int giftID;
	public string error;
}

public class ResponseGiftReply {
	public string message;
	public string error;
}
