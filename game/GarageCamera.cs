using UnityEngine;

/// <summary>
/// The garage camera's script: BuyEffect asks it for the buy-effect screen.
/// </summary>
public class GarageCamera : MonoBehaviour
{
	public BuyEffectGui buyEffectGui;

	void ShowBuyEffectGUI()
	{
		buyEffectGui.gameObject.SetActive(true);
	}
}
