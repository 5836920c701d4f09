/*
 * Asset holding a list of economy entries, each a string key with star, money and xp amounts and
 * an extra string.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EconomyDataBase : ScriptableObject
{
	[System.Serializable]
	public class EconomyData
	{
		public string key;
		public int star;
		public int money;
		public int xp;
		
		
		public string extra;

		public EconomyData()
		{
			key = "nil";
			star = 0;
			money = 0;
			xp = 0;
			extra = "nil";
		}
	}

	public List<EconomyData> items;

}
