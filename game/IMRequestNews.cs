/*
 * Request body giving the from and to bounds for fetching news.
 */
using UnityEngine;
using System.Xml.Serialization;
using LitJson;

public class IMRequestNews  
{
    public string from;
    public string to;
    public IMRequestNews() {
    }
}
