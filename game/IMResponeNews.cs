/*
 * Response holding the fetched news list and the returned last time.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
using LitJson;

public class IMResponeNews  
{
    public List<IMNews> news;
    public string lastTime;
    public IMResponeNews() {
    }
}
