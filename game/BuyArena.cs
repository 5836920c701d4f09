/*
 * Shows the locked or unlocked object from ToggleUnlockButton.SoccerArena and buys the arena on
 * request. OnBuy subscribes to the verification event, starts the purchase and sends CloseInfo
 * upwards. On success the handler unsubscribes, refreshes the objects, optionally clicks a
 * PhotonTrackButton and fires the static callback.
 */
using UnityEngine;

public class

BuyArena : MonoBehaviour
{
	
	public GameObject locked;
	public GameObject unlocked;
	
	public bool instantLoad = false;
	
	public delegate void _OnBuyArenaCallback();
	public static _OnBuyArenaCallback OnBuyArenaCallback = null;

	#region MONO_BUHAVIOUR
	
	
	private void Start()
	{
		UpdateGUI();
	}

	private void OnEnable()
	{
		UpdateGUI();
	}

	private void OnDisable()
	{
	}
	#endregion
	
	private void UpdateGUI()
	{
		if(locked != null)
		{
			locked.SetActive( !ToggleUnlockButton.SoccerArena);
		}
		
		if(unlocked != null)
		{
			unlocked.SetActive(ToggleUnlockButton.SoccerArena);
		}
	}
	public void OnBuy()
	{
		if(ToggleUnlockButton.SoccerArena)
		{
			return;
		}
		
		// Subscribing before the purchase starts also catches a completion reported during
		// OnArenaBuy.
		ToggleUnlockButton.OnInAppVerificationComplete += OnBuyArenaSucceed;
		ToggleUnlockButton.Instance.OnArenaBuy(InAppProducts.SoccerArenaInApp);
		
		gameObject.SendMessageUpwards("CloseInfo");
		
	}

	private void OnBuyArenaSucceed()
	{
		Debug.Log("OnBuyArenaSucceed");

		// Removed first so a later verification does not run this handler again.
		ToggleUnlockButton.OnInAppVerificationComplete -= OnBuyArenaSucceed;
		
		UpdateGUI();
		
		if(instantLoad)
		{
			var trk =  gameObject.GetComponent<PhotonTrackButton>();
			
			if(trk != null)
			{
				trk.SendMessage("OnClick");	
			}
		}
		
		if(OnBuyArenaCallback != null)
		{
			OnBuyArenaCallback();
		}
		
	}




}
