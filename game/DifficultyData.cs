using UnityEngine;

/// <summary>One entry of the DifficultyListData asset: its id and the name shown to players.</summary>
[System.Serializable]
public class DifficultyData
{
	public string name;
	public string readableName;
}
