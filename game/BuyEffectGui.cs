using UnityEngine;

public class BuyEffectGui : MonoBehaviour {
	
	public UIGridSelected grid;
	
	
	T getSelected<T>() where T : Component
	{
		GameObject selected = grid.Selected;
		if(selected != null)
			return selected.GetComponent<T>();
		
		return null;
		
	}
	
	void Awake () 
	{
		Debug.Log("BuyEffectGui->Awake");
	}
	
	void Start () {
	
	}
	
	/// <summary>
	/// A/Left and D/Right move the grid selection along the EffectsButton neighbour links; nothing
	/// moves at an end of the row or when the selection has no EffectsButton.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
		{
			EffectsButton item = getSelected<EffectsButton>();
			
			if(item != null && item.Left != null)
				grid.Selected = item.Left.gameObject;
		}
		else 	if(Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
		{
			EffectsButton item = getSelected<EffectsButton>();
			
			if(item != null && item.Right != null)
				grid.Selected = item.Right.gameObject;
		}	
		else if(Input.GetKeyDown(KeyCode.Return))
		{
			// Return clears NGUI's selected object and clicks the selected button.
			UICamera.selectedObject = null;
			grid.Selected.SendMessage("OnClick");
		}		
	
	}
}
