using UnityEngine;

/// <summary>
/// One car part of a category. Its name is the value saved when it is selected, so it must not
/// contain '-', '=' or ';' (Customize.Dump joins with them). A price of 0 makes it free; physics
/// items hold their motor, forward grip and sideways grip boosts in percent in values.
/// </summary>
[System.Serializable]
public class Item
{
	public string name;
	public string category;
	public int price;
	public string[] values;
	public CombinationType combinationType;
	public string owner;

	/// <summary>Saves this item as the choice for its category under "&lt;owner&gt;;&lt;category&gt;" (owner lowercased).</summary>
	public void Select()
	{
		PlayerPrefsWrapper.SetString(owner.ToLower() + ";" + category, name);
	}

	/// <summary>
	/// Puts the part on the car: the car's child named after the category (made when missing)
	/// holds one child named after the part.
	/// </summary>
	public void Change(GameObject car)
	{
		Transform slot = car.transform.FindChild(category);
		if (slot == null)
			slot = AddChild(car.transform, category);
		if (slot.childCount == 0)
			AddChild(slot, name);
		slot.GetChild(0).name = name;
	}

	static Transform AddChild(Transform parent, string childName)
	{
		Transform child = new GameObject(childName).transform;
		child.parent = parent;
		child.localPosition = Vector3.zero;
		return child;
	}
}
