using UnityEngine;

/// <summary>The label data a LabelContainer keeps for one language.</summary>
[System.Serializable]
public class LabelInfo
{
}
