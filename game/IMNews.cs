/*
 * Holds one news item: its times as numeric strings, an image texture stored after download, and
 * flags for read and download state. The times are parsed to longs on first request and then
 * cached.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using LitJson;

public class IMNews  
{
    public string createTime;
    public string updateTime;
    public string expireTime;
    public string header;
    public string icon;
    public string detail;
    public string image;
    public string link;
    public string linkLabel;

    private Texture2D _texture;

    public bool imageDownloaded;
    public bool imageDownloading;
    public bool read;

    
    public Texture2D getImageTexture() {
        return _texture;
    }

    public void setImageTexture(Texture2D texture) {
        _texture = texture;
    }

    public IMNews()
    {
    }

    /// <summary>
    /// -1 means not parsed yet, so a time string whose value is -1 is parsed again on every call.
    /// </summary>
    private long _creationTime = -1;
    private long _updateTime = -1;

    public string id {
        get {
            return createTime;
        }
    }

    public long creationTimeInLong() {
        if( _creationTime == -1 ) {
            // Throws FormatException if the string is not a whole number.
            _creationTime = Convert.ToInt64(createTime);
        }
        return _creationTime;
    }

    public long updateTimeInLong() {
        if( _updateTime == -1 ) {
            _updateTime = Convert.ToInt64(updateTime);
        }
        return _updateTime;
    }

    public string ToJson() {
        return JsonMapper.ToJson(this);
    }

}
