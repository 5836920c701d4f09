using System.Linq;
using UnityEngine;

/// <summary>
/// The parts of one car model, loaded from Resources "&lt;model&gt;_items". An item's id is its
/// place among its category's items, from 0. Items handed out carry this set's owner.
/// </summary>
public class ItemsData : ScriptableObject
{
	public string owner;
	public Item[] items;

	Item[] Of(string category)
	{
		Item[] found = items.Where(i => i.category == category).ToArray();
		foreach (Item i in found)
			i.owner = owner;
		return found;
	}

	public string[] GetAllCategories()
	{
		return items.Select(i => i.category).Distinct().ToArray();
	}

	public int GetItemsCount(string category)
	{
		return Of(category).Length;
	}

	/// <summary>Null for an id outside the category.</summary>
	public Item GetItem(string category, int id)
	{
		Item[] found = Of(category);
		return id >= 0 && id < found.Length ? found[id] : null;
	}

	/// <summary>The item by the name that Select saves, or null.</summary>
	public Item GetItem(string category, string name)
	{
		return Of(category).FirstOrDefault(i => i.name == name);
	}

	public Item getFirsFreeItem(string category)
	{
		return Of(category).FirstOrDefault(i => i.price == 0);
	}

	/// <summary>The item saved for the category, or null when none is saved.</summary>
	public Item GetSelectedItem(string category)
	{
		return GetItem(category, PlayerPrefsWrapper.GetString(owner.ToLower() + ";" + category));
	}

	/// <summary>The saved item if its name contains text, else null.</summary>
	public Item GetSelectedItemWhichContains(string category, string text)
	{
		Item item = GetSelectedItem(category);
		return item != null && item.name.Contains(text) ? item : null;
	}

	/// <summary>A random item of the category whose name contains text, or null.</summary>
	public Item GetRandomItemWhichContains(string category, string text)
	{
		Item[] found = Of(category).Where(i => i.name.Contains(text)).ToArray();
		return found.Length == 0 ? null : found[Random.Range(0, found.Length)];
	}
}
