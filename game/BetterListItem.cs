using UnityEngine;

/// <summary>
/// An item of a BetterList. Awake keeps the item's scale as designed in targetScale, so an item
/// collapsed later can be restored.
/// </summary>
public class BetterListItem : MonoBehaviour
{
	protected bool inited;
	protected Vector3 targetScale;

	protected virtual void Awake()
	{
		targetScale = transform.localScale;
		inited = true;
	}
}
