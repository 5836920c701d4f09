/*
 * A part of an OK/Cancel dialog: pressing either button sends the method named in txt to the
 * sender object. Message elements and an empty txt do nothing.
 */
using UnityEngine;

public class ok_cancel_message_element : MonoBehaviour {
	public enum ElementType {Message,OkButton,CancelButton}
	public ElementType type;
	GameObject sender;
	public GameObject Sender{
		set{sender = value;}
		get{return sender;}
	}
	[HideInInspector]
	public string txt = string.Empty;
	
	void OnPress (bool isPressed)
	{
		if (isPressed && txt!=string.Empty)
		{
			if(type==ElementType.OkButton || type==ElementType.CancelButton)
				if(sender!=null)
					sender.SendMessage(txt);
		}
	}	
}
