using UnityEngine;

/// <summary>
/// Example script showing how to create inventory items and equip them by clicking on a widget.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// There can only be one database
		var baseItems = InvDatabase.list[0].items;
		// InvDatabase.list must hold at least one database, or the line above throws.
		if (baseItems.Count == 0) return;

		int qualityCount = 12;

		// Random item
		int index = Random.Range(0, baseItems.Count);
		var baseItem = baseItems[index];
		// The list position is passed as the item ID.
		InvGameItem item = new InvGameItem(index, baseItem);

		// Random quality factors into the stat rolls
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);

		// Random item level factors into the stat rolls
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip the item
		equipment.Equip(item);
	}
}
