using UnityEngine;

/// <summary>
/// Simple Script that sets a GameObject active if clicked.
/// </summary>
public class SetActive : MonoBehaviour
{
    
    public GameObject go ;
    public bool enable;
	

	void Start()
	{
	}
	
	
	void OnClick ()
	{	
		// Menus are cleared first, even when go is null, so every click closes them.
		GuiManager.ClearGui();

        if ( go != null )
        {
            go.SetActive(enable);
        }
        else
        {
            Debug.LogError("EnableGameObject : go = null" );
        }
	}	
}
