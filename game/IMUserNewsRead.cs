/*
 * Message body that names a read news item by its id.
 */
using UnityEngine;
using System.Xml.Serialization;
using LitJson;

public class IMUserNewsRead  
{
    public string newsID;
    public IMUserNewsRead() {
    }
}
