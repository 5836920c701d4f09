/*
 * Lazy singleton that maps economy keys to entries. The first Instance access fills the static
 * dictionary from the EconomyDataBase asset, and a missing asset leaves it empty. GetDataForKey
 * returns the stored entry or a new default one.
 */
using UnityEngine;
using System.Collections.Generic;

public class EconomyManager
{
	
	
	static EconomyManager instance;
	
	
	public static Dictionary<string,EconomyDataBase.EconomyData> items;
	
	public EconomyManager()
	{
		
		EconomyDataBase db = (EconomyDataBase)Resources.Load("EconomyDataBase",typeof(EconomyDataBase));	
		
		items = new Dictionary<string, EconomyDataBase.EconomyData>();
		
		if(db == null) return;
		
		for(int i = 0; i < db.items.Count; i++)
		{
			// Dictionary.Add throws on a repeated key, so keys in the asset must be unique.
			items.Add(db.items[i].key,db.items[i]);	
		}
		
	}
	
	public static EconomyManager Instance
	{
		get
		{
			if(instance == null)
				instance = new EconomyManager();
			
			return instance;
		}
	}
	
	public EconomyDataBase.EconomyData GetDataForKey(string key)
	{
		if(items == null) return null;
		
		if(items.ContainsKey(key))
		{
			return items[key];
		}
		
		return new EconomyDataBase.EconomyData();
	}
}
