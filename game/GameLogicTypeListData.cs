/*
 * Lookups into the gameLogicTypeList asset in Resources, reloaded on each static call. The
 * instance method finds a readable name by exact, case-sensitive match or returns an empty string.
 * GetDataAt returns the entry at an index, or logs an error and returns null when the index is
 * negative or past the end.
 */
using System;
using UnityEngine;

public class GameLogicTypeListData : ScriptableObject
{

    public GameLogicTypeData[] logics;
	
	
	public string getModeReadableName(string logic)
	{
		foreach(GameLogicTypeData i in logics)
		{
			// Exact comparison: "race" does not match an entry named "Race", unlike in GetDataOf.
			if(i.name == logic)
			{
				return i.readableName;
			}
		}
		
		
		return string.Empty;
	}
	public static GameLogicTypeListData Get()
    {
        GameLogicTypeListData asset = (GameLogicTypeListData)Resources.Load("gameLogicTypeList", typeof(GameLogicTypeListData));
     
        return asset;
    }
	
	
    /// <summary>
    /// Matches logic names ignoring case; the first match is returned, or null.
    /// </summary>
    public static GameLogicTypeData GetDataOf(string logic)
    {
        GameLogicTypeListData asset = (GameLogicTypeListData)Resources.Load("gameLogicTypeList", typeof(GameLogicTypeListData));
        foreach (GameLogicTypeData i in asset.logics)
        {
            if (i.name.ToLower() == logic.ToLower())
            {
                return i;
            }
        }
       

       
       
       
       
        return null;
    }

    public static GameLogicTypeData GetDataAt(int index)
    {
        if (index < 0)
        {
            Debug.LogError("GameLogicTypeData index less than 0");
            return null;
        }


        GameLogicTypeListData asset = (GameLogicTypeListData)Resources.Load("gameLogicTypeList", typeof(GameLogicTypeListData));

        // With 5 logics, index 5 fails here and index 4 is the last valid one.
        if (index >= asset.logics.Length)
        {
            Debug.LogError("GameLogicTypeData index is out of range");
            return null;
        }
        return asset.logics[index];
    }
}
