using UnityEngine;

/// <summary>
/// A grid with one selected item: a new selection sends OnUnSelectItem to the previous item and
/// OnSelectItem to the new one.
/// </summary>
public class UIGridSelected : MonoBehaviour
{
	GameObject selected;

	/// <summary>A grid that starts with nothing selected selects its first item.</summary>
	void Start()
	{
		if (selected == null && transform.childCount > 0)
			Selected = transform.GetChild(0).gameObject;
	}

	/// <summary>Setting the item already selected does nothing.</summary>
	public GameObject Selected
	{
		get { return selected; }
		set
		{
			if (value != selected)
				ForceSelected(value);
		}
	}

	/// <summary>Selects the item even when it is already selected, sending both messages again.</summary>
	public void ForceSelected(GameObject item)
	{
		if (selected != null)
			selected.SendMessage("OnUnSelectItem", null, SendMessageOptions.DontRequireReceiver);
		selected = item;
		if (item != null)
			item.SendMessage("OnSelectItem", null, SendMessageOptions.DontRequireReceiver);
	}
}
