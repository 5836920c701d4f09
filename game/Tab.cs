/*
 * Handles a tab button with an "icon" child and an "icon_d" child. When the tab is clicked, or
 * enabled with activateOnStart set, it sends "Activate" with itself to its parent.
 */
using UnityEngine;

public class Tab : MonoBehaviour {
	[HideInInspector]
	public Transform icon;
	[HideInInspector]
    public Transform icon_d;  
    public bool activateOnStart;

    public Transform activateObject;
    public Transform[] activateObjects;
    void Awake()
    {
        // By default, "icon" is shown and "icon_d" is hidden.
        icon = transform.FindChild("icon");
		icon_d = transform.FindChild("icon_d");

        if (icon != null)
            icon.gameObject.SetActive(true);
        if (icon_d != null)
            icon_d.gameObject.SetActive(false);  
    }

	void OnEnable()
	{
            if (activateOnStart)
                OnClick();
	}
	
	void Update () {
	}
	
	void OnClick()
	{
		// Send a message to the parent that this tab is selected
        if (icon == null)
            icon = transform.FindChild("icon");
        if (icon_d == null)
            icon_d = transform.FindChild("icon_d");
		// RequireReceiver makes Unity log an error if the parent has no Activate method.
		transform.parent.SendMessage("Activate", this, SendMessageOptions.RequireReceiver);
	}

}
