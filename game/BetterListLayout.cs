/*
 * Copies row count, cell size and UI scale from the entry matching a screen aspect ratio onto the
 * sibling BetterList.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(BetterList))]
[RequireComponent(typeof(UILayout))]
public class BetterListLayout : MonoBehaviour {

	[System.Serializable]
	public class BetterLayout{
		public float aspect;
		public int 	 rowsCount;
		public Vector2 cellSize;
		public Vector2 uiScale;
	}
	
	public List<BetterLayout>	betterLayout;

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnLayoutChanged(float aspect)
	{
			Debug.Log("OnLayoutChanged : aspect = "+aspect);
		// The aspect must approximately equal a listed entry; with no match the list keeps its
		// current settings.
		BetterLayout layot = betterLayout.Find( x => Mathf.Approximately(x.aspect, aspect) );

		if(layot != null)
		{
			BetterList betterList = GetComponent<BetterList>();
			betterList.rowsCount = layot.rowsCount;
			betterList.cellSize = layot.cellSize;

			betterList.uiScale = layot.uiScale;			
		}
	}
}
