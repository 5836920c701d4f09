using UnityEngine;

/// <summary>One entry of the GameLogicTypeListData asset: its id and the name shown to players.</summary>
[System.Serializable]
public class GameLogicTypeData
{
	public string name;
	public string readableName;
}
