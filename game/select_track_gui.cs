/*
 * Keyboard handling for a grid of TrackButton objects: A or Left Arrow and D or Right Arrow step
 * to the selected button's left or right link, and Return clears UICamera's selection and sends
 * OnClick to the grid's selected object.
 */
using UnityEngine;

public class select_track_gui : MonoBehaviour {

	public UIGridSelected grid;

	/// <summary>
	/// Null when nothing is selected.
	/// </summary>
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
					TrackButton selMb=getSelected<TrackButton>();

					if (selMb!=null && selMb.left!=null) {
							grid.Selected=selMb.left.gameObject;
					}
			} else if (Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.RightArrow)) {
					TrackButton selMb=getSelected<TrackButton>();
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
