using UnityEngine;

/// <summary>
/// A list laid out in rows of cells; BetterListLayout sets its layout for the screen's aspect.
/// </summary>
public class BetterList : MonoBehaviour
{
	public int rowsCount;
	public Vector2 cellSize;
	public Vector2 uiScale;
}
