using UnityEngine;
 
 /// <summary>
 /// Empty behaviour; Start and Update do nothing, so attaching it has no effect.
 /// </summary>
 public class Supplysupport : MonoBehaviour {
 	
     // Use this for initialization
     void Start () {
     }	
     void Update () {    
      }
       
       }
