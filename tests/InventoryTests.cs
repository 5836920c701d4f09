/*
 * Tests for the inventory flow. An InvDatabase holds base items, InvEquipment maps slots to game
 * items, and UI slots exchange items with the static UIItemSlot.carried field when they receive
 * OnClick. Because carried is static, the facts that click UI slots assign it first. The sword and
 * shield base items are shared statics, and the tests compare items by reference with Assert.Same.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : SceneTest
{
	/// <summary>
	/// The sword's level range of 3–5 is what the tests expect every generated sword's itemLevel to
	/// fall inside.
	/// </summary>
	static readonly InvBaseItem sword = new InvBaseItem { id = 7, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 5 };
	static readonly InvBaseItem shield = new InvBaseItem { id = 9, name = "Shield", slot = InvBaseItem.Slot.Shield };

	/// <summary>
	/// Makes a database component and fills its list. The tests then expect these items to be found
	/// by id, 7 and 9.
	/// </summary>
	static InvDatabase Database(params InvBaseItem[] items)
	{
		var db = Make<InvDatabase>("db");
		db.items.AddRange(items);
		return db;
	}

	[Fact]
	public void EquipItemsEquipsTheKnownIdsOnStartAndRemovesItself()
	{
		Database(sword, shield);
		// Id 4 is not in the database. It is expected to be skipped with a warning, while 7 and 9
		// are equipped.
		var player = Make<EquipItems>("player", e => e.itemIDs = new[] { 7, 9, 4 });
		Host.Step();
		var equipment = player.gameObject.GetComponent<InvEquipment>();
		InvGameItem weapon = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Same(sword, weapon.baseItem);
		Assert.InRange(weapon.itemLevel, 3, 5);
		Assert.Same(shield, equipment.GetItem(InvBaseItem.Slot.Shield).baseItem);
		Assert.Contains("Warning: Can't resolve the item ID of 4", Host.Logs);
		// After its first step the component is expected to have removed itself.
		Assert.Null(player.gameObject.GetComponent<EquipItems>());
	}

	[Fact]
	public void ClickEquipsARandomItemOfTheDatabase()
	{
		var db = Database();
		var equipment = Make<InvEquipment>("player");
		var button = Make<EquipRandomItem>("button", b => b.equipment = equipment);
		button.SendMessage("OnClick");
		// An empty database equips nothing. Adding only the sword makes the random pick certain.
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		db.items.Add(sword);
		button.SendMessage("OnClick");
		InvGameItem item = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Same(sword, item.baseItem);
		Assert.InRange(item.itemLevel, 3, 5);
	}

	[Fact]
	public void EquippingPutsACopyOfTheModelOnTheSlotsPointAndUnequippingTakesItOff()
	{
		var blade = new GameObject("blade");
		blade.transform.localScale = new Vector3(2, 2, 2);
		var sword = new InvBaseItem { id = 7, slot = InvBaseItem.Slot.Weapon, attachment = blade };
		var axe = new InvBaseItem { id = 8, slot = InvBaseItem.Slot.Weapon, attachment = new GameObject("axe") };
		var equipment = Make<InvEquipment>("player");
		var hand = Make<InvAttachmentPoint>("hand", p => p.slot = InvBaseItem.Slot.Weapon, equipment.transform);
		var back = Make<InvAttachmentPoint>("back", p => p.slot = InvBaseItem.Slot.Shield, equipment.transform);
		hand.transform.position = new Vector3(1, 2, 3);
		var weaponSlot = Make<UIEquipmentSlot>("weapon", s => { s.equipment = equipment; s.slot = InvBaseItem.Slot.Weapon; });
		// A carried item that fits the slot is equipped on click.
		UIItemSlot.carried = new InvGameItem(7, sword);
		weaponSlot.SendMessage("OnClick");
		GameObject held = hand.transform.GetChild(0).gameObject;
		Assert.NotSame(blade, held);
		// The attachment is copied, not moved. The copy sits at local position zero with scale one
		// under the hand, even though the blade's own scale is 2.
		Assert.Equal(Vector3.zero, held.transform.localPosition);
		Assert.Equal(Vector3.one, held.transform.localScale);
		// The shield point receives nothing.
		Assert.Empty(back.transform);
		UIItemSlot.carried = new InvGameItem(7, sword);
		weaponSlot.SendMessage("OnClick");
		// Equipping the same base item again keeps the existing copy.
		Assert.Same(held, hand.transform.GetChild(0).gameObject);
		UIItemSlot.carried = new InvGameItem(8, axe);
		weaponSlot.SendMessage("OnClick");
		// Equipping a different item replaces the copy. The step lets the deferred Destroy run,
		// and Assert.False relies on Unity treating a destroyed object as false.
		Host.Step();
		Assert.False(held);
		Assert.Single(hand.transform);
		UIItemSlot.carried = null;
		// Clicking with nothing carried unequips the item and empties the hand.
		weaponSlot.SendMessage("OnClick");
		Host.Step();
		Assert.Empty(hand.transform);
	}

	[Fact]
	public void EquipmentSlotTakesAFittingCarriedItemAndGivesItBack()
	{
		UIItemSlot.carried = new InvGameItem(7, sword);
		var equipment = Make<InvEquipment>("player");
		var shieldSlot = Make<UIEquipmentSlot>("shield", s => { s.equipment = equipment; s.slot = InvBaseItem.Slot.Shield; });
		var weaponSlot = Make<UIEquipmentSlot>("weapon", s => { s.equipment = equipment; s.slot = InvBaseItem.Slot.Weapon; });
		InvGameItem item = UIItemSlot.carried;
		// A sword does not fit the shield slot, so carried stays the same item.
		shieldSlot.SendMessage("OnClick");
		Assert.Same(item, UIItemSlot.carried);
		// The fitting slot takes the item and clears carried. Clicking again with empty hands
		// gives it back.
		weaponSlot.SendMessage("OnClick");
		Assert.Null(UIItemSlot.carried);
		Assert.Same(item, equipment.GetItem(InvBaseItem.Slot.Weapon));
		weaponSlot.SendMessage("OnClick");
		Assert.Same(item, UIItemSlot.carried);
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
	}

	[Fact]
	public void StorageSlotSwapsTheCarriedItemWithItsOwn()
	{
		InvGameItem blade = new InvGameItem(7, sword), guard = new InvGameItem(9, shield);
		UIItemSlot.carried = blade;
		var storage = Make<UIItemStorage>("bag");
		// The first slot index stays at its default of 0, and the second is set to 1.
		UIStorageSlot first = Make<UIStorageSlot>("0", s => s.storage = storage), second = Make<UIStorageSlot>("1", s => { s.storage = storage; s.slot = 1; });
		first.SendMessage("OnClick");
		UIItemSlot.carried = guard;
		// The trace runs: blade into slot 0, then guard into slot 1.
		second.SendMessage("OnClick");
		Assert.Null(UIItemSlot.carried);
		// Clicking slot 0 with empty hands picks up blade.
		first.SendMessage("OnClick");
		Assert.Same(blade, UIItemSlot.carried);
		// Clicking slot 1 while holding blade swaps them: slot 1 stores blade and carried becomes
		// guard.
		second.SendMessage("OnClick");
		Assert.Same(guard, UIItemSlot.carried);
		Assert.Same(blade, storage.GetItem(1));
		Assert.Null(storage.GetItem(0));
	}
}
