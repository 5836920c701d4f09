using UnityEngine;

/// <summary>
/// A button that, while enabled, sends functionName with parameter to target on click.
/// </summary>
public class UIButtonMessageParam : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public string parameter;

	void OnClick()
	{
		if (enabled)
			target.SendMessage(functionName, parameter, SendMessageOptions.DontRequireReceiver);
	}
}
