using UnityEngine;

/// <summary>How an item takes part in a random customization: only "random" items are applied.</summary>
public enum CombinationType
{
	none,
	random
}
