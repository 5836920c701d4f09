/*
 * Binds an item slot to one index of a UIItemStorage. With no storage assigned, the slot shows
 * nothing and Replace hands the offered item back.
 */
using UnityEngine;

/// <summary>
/// Simple inventory example "storage" slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }
	
	protected override InvGameItem Replace (InvGameItem item)
	{
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
