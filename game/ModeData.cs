using UnityEngine;

/// <summary>One entry of the ModeListData asset: its id and the name shown to players.</summary>
[System.Serializable]
public class ModeData
{
	public string name;
	public string readableName;
}
