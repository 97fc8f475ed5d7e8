/*
 * Connects to the store on start and handles buying the remove-ads product. Once it is bought, it
 * persists the flag through DataScript and hides the button and banner.
 */
using UnityEngine;

public class InappPurchasesManager : MonoBehaviour {

	public string[] idItem;
	public GameObject removeAdsButton;

	void Start () {
		// Subscribing before Init keeps the connection result from being missed; the handler
		// removes itself after the first result.
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
		UM_InAppPurchaseManager.instance.Init ();
		if (UM_InAppPurchaseManager.instance.IsProductPurchased("removeAds"))
		{
			DataScript.Instance.RemoveAds();
			removeAdsButton.SetActive(false);
		}

		if (DataScript.Instance.IsBuyRemoveAds())
		{
			removeAdsButton.SetActive(false);
		}
	}
	
	void OnBillingConnectFinishedAction (UM_BillingConnectionResult result) {
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
		if(result.isSuccess) {
			Debug.Log ("Connected");
		} else {
			Debug.Log ("Failed to connect");
		}
	}

	public void BuyRemoveAds()
	{
		SoundManager.Instance.MakeClickSound();
		// The handler is added per purchase and removed when it runs, so each purchase gets one
		// callback.
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
		UM_InAppPurchaseManager.instance.Purchase("removeAds");
	}

	void OnPurchaseFlowFinishedAction (UM_PurchaseResult result) 
	{
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
		
		if(result.isSuccess) 
		{
			// Requires idItem to have at least one entry; only that product's Android id turns ads
			// off.
			if (result.product.AndroidId == idItem[0])
			{
				DataScript.Instance.RemoveAds();
				AdmobManager.Instance.isRemoveAds = true;
				AdmobManager.Instance.HideBanner();
			}
		} 
		else 
		{
			Debug.Log("Product " + result.product.id + " purchase Failed");
		}
	}
}
