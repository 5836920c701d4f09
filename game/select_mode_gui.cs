/*
 * Keyboard control for a grid of ModeButton objects: A or Left Arrow selects the current button's
 * left neighbour, D or Right Arrow its right one, and Return sends OnClick to the selection.
 */
using UnityEngine;

public class select_mode_gui : MonoBehaviour {

	public UIGridSelected grid;

	void Awake () {
		
	}

	T getSelected<T> () where T : Component {
		GameObject selGo=grid.Selected;
		if (selGo!=null) {
				return selGo.GetComponent<T>();;
		}
		return null;
	}

	// Update is called once per frame
	void Update () {
			if ( Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown (KeyCode.LeftArrow)) {
					ModeButton selMb=getSelected<ModeButton>();

					// With no neighbour set, or nothing selected, the selection stays unchanged.
					if (selMb!=null && selMb.left!=null) {
							grid.Selected=selMb.left.gameObject;
					}
			} else if (Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.RightArrow)) {
					ModeButton selMb=getSelected<ModeButton>();
					if (selMb!=null && selMb.right!=null) {
							grid.Selected=selMb.right.gameObject;
					}
			} else if (Input.GetKeyDown (KeyCode.Return)) {
					UICamera.selectedObject=null;
					if (grid.Selected != null) {
							grid.Selected.SendMessage("OnClick");
					}
			}
	}
}
