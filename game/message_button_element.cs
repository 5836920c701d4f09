/*
 * One part of a message dialog: message text, button, icon or input field. A press on a button or
 * input field sends its command to the sender object, and a press on any element closes the OK
 * message.
 */
using UnityEngine;

public class message_button_element : MonoBehaviour {
	
	public ElementType type;
	string text;		
	public string command=string.Empty;
	[HideInInspector]
	public GameObject sender;	
		
	public enum ElementType {Message,Button1,Button2,Extra,Icon,InputField}
	[HideInInspector]
	public string Text {
		get {
			
			return text;
		}
		set { 
			text = value; 
			// Updates the first UILabelDynamic on this object or its children, if one exists.
			UILabelDynamic labelDynamic = gameObject.GetComponentInChildren<UILabelDynamic>();
			if(labelDynamic!=null) labelDynamic.TextKey = text;
		}
	}
	
	public void OnEnable()
	{
		Debug.Log("Enabled");
	}
	
	void OnPress (bool isPressed)
	{
		if (isPressed)
		{
			if(command!=string.Empty && (type==ElementType.Button1 || type==ElementType.Button2) ) {
				if(sender!=null){
					sender.gameObject.SendMessage(command);
				}
			} else if(command!=string.Empty && type==ElementType.InputField){
				if(sender!=null){
					// The input field passes its stored text as the message argument.
					sender.gameObject.SendMessage(command,text);
				}
			}
		}
		// Runs whether isPressed is true or false, and for every element type.
		GuiManager.DestroyOkMessage();
	}
}
