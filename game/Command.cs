using UnityEngine;

/// <summary>
/// A step kept in Manager's history so that it can be undone.
/// </summary>
public class Command
{
	/// <summary>The level in which the command was made.</summary>
	public readonly string scene = Application.loadedLevelName;

	/// <summary>Takes the step back; a command with nothing to take back does nothing.</summary>
	public virtual void UnDo()
	{
	}
}
