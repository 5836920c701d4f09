using UnityEngine;

/// <summary>
/// One of the radio buttons under one parent: a click makes it the active one, sending DeActivate
/// to the button it replaces and Activate to itself.
/// </summary>
public class UIRadioButton : MonoBehaviour
{
	public bool isActive;

	void OnClick()
	{
		if (isActive) return;
		foreach (Transform t in transform.parent)
		{
			UIRadioButton other = t.GetComponent<UIRadioButton>();
			if (other != null && other.isActive)
			{
				other.isActive = false;
				other.SendMessage("DeActivate", null, SendMessageOptions.DontRequireReceiver);
			}
		}
		isActive = true;
		SendMessage("Activate", null, SendMessageOptions.DontRequireReceiver);
	}
}
