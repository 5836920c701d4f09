// Stand-in for NGUI's inventory example (InvBaseItem, InvGameItem, InvDatabase, InvEquipment,
// UIItemSlot, UIItemStorage): items, databases, equipment slots that put an equipped item's model on
// the equipment's attachment points, and a click that swaps the carried item with a slot's item.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }
	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	/// <summary>The model that the game's InvAttachmentPoints put on while the item is equipped.</summary>
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Magical, Legendary }
	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The databases in the scene.</summary>
	public static InvDatabase[] list { get { return FindObjectsOfType(typeof(InvDatabase)).Cast<InvDatabase>().ToArray(); } }

	public static InvBaseItem FindByID(int id) { return list.SelectMany(db => db.items).FirstOrDefault(i => i.id == id); }
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item in its slot and returns what was there; an item that does not fit comes back.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		// The attachment points are the game's own class: they are found by name, as the engine finds scripts.
		foreach (MonoBehaviour point in GetComponentsInChildren<MonoBehaviour>())
		{
			System.Type type = point.GetType();
			if (type.Name == "InvAttachmentPoint" && (InvBaseItem.Slot)type.GetField("slot").GetValue(point) == slot)
				type.GetMethod("Attach").Invoke(point, new object[] { item?.baseItem.attachment });
		}
		return previous;
	}

	public InvGameItem Equip(InvGameItem item) { return item?.baseItem == null ? item : Replace(item.baseItem.slot, item); }
	public InvGameItem GetItem(InvBaseItem.Slot slot) { return equipped.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

public class UIItemStorage : MonoBehaviour
{
	readonly Dictionary<int, InvGameItem> items = new Dictionary<int, InvGameItem>();
	public InvGameItem GetItem(int slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		return previous;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item picked up by the last click, carried to the next slot clicked.</summary>
	public static InvGameItem carried;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (carried != null || observedItem != null) carried = Replace(carried);
	}
}
