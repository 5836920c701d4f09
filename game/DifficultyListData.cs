/*
 * Lookups into the difficultiesList asset in Resources, reloaded on each static call. The instance
 * method matches names exactly and returns a readable name or an empty string. GetDataOf ignores
 * case and returns the entry or null, and GetDataAt checks both bounds.
 */
using System;
using UnityEngine;

public class DifficultyListData : ScriptableObject
{

    public DifficultyData[] difficulties;
	
	
	public string getModeReadableName(string difficulty)
	{
		foreach(DifficultyData i in difficulties)
		{
			// Case-sensitive, unlike GetDataOf: "Hard" does not match an entry named "hard" here.
			if(i.name == difficulty)
			{
				return i.readableName;
			}
		}
		
		
		return string.Empty;
	}
	public static DifficultyListData Get()
    {
        DifficultyListData asset = (DifficultyListData)Resources.Load("difficultiesList", typeof(DifficultyListData));
     
        return asset;
    }
	
	
    public static DifficultyData GetDataOf(string difficulty)
    {
        DifficultyListData asset = (DifficultyListData)Resources.Load("difficultiesList", typeof(DifficultyListData));
        foreach (DifficultyData i in asset.difficulties)
        {
            if (i.name.ToLower() == difficulty.ToLower())
            {
                return i;
            }
        }
       

       
       
       
       
        return null;
    }

    public static DifficultyData GetDataAt(int index)
    {
        if (index < 0)
        {
            Debug.LogError("DifficultyData index less than 0");
            return null;
        }


        DifficultyListData asset = (DifficultyListData)Resources.Load("difficultiesList", typeof(DifficultyListData));

        // Valid indices run from 0 to Length - 1; with 4 entries, index 4 or more logs an error
        // and returns null.
        if (index >= asset.difficulties.Length)
        {
            Debug.LogError("DifficultyData index is out of range");
            return null;
        }
        return asset.difficulties[index];
    }
}
