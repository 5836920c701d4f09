/*
 * Binds an item slot to one slot of an InvEquipment. With no equipment assigned, the slot shows
 * nothing and Replace returns the passed item unchanged.
 */
using UnityEngine;

/// <summary>
/// Simple inventory example "equipment".
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }
	
	protected override InvGameItem Replace (InvGameItem item)
	{
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
