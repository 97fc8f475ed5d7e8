/*
 * Runs the banner and interstitial ads as one persistent instance and skips every ad once the
 * saved remove-ads flag is set. Awake keeps the first instance across scenes, shows the banner and
 * preloads an interstitial. Each closed interstitial triggers loading the next one. The banner id
 * is created once and reused until DestroyBanner resets it. Interstitials are limited by the time
 * since the last one was shown.
 */
using UnityEngine;

public class AdmobManager : MonoBehaviour {

	public static AdmobManager Instance;
	private static int timePlayed;
	private int bannerId1;
	public bool isRemoveAds;
	private static int MAX_TIME_PLAY_SHOWBANNER = 4;
	/// <summary>
	/// Start of the current interstitial interval; it is set in Awake, so no interstitial can show
	/// in the first minute.
	/// </summary>
	private System.DateTime lastTime;

	void Awake()
	{
		lastTime = System.DateTime.UtcNow;
		isRemoveAds = DataScript.Instance.IsBuyRemoveAds();
		if (Instance == null) 
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
			ShowBanner();
			// PRELOAD INTERSTITIAL ADS
			UM_AdManager.Instance.LoadInterstitialAd();
		}
		else if (this != Instance) 
		{
			Destroy(this.gameObject);
			return;
		}

		// Only the kept instance reaches this, because a duplicate returns above, so the handler
		// is added once per surviving manager.
		UM_AdManager.OnInterstitialClosed += HandleOnInterstitialClosed;
	}

	void HandleOnInterstitialClosed ()
	{
		// Reloads right after each close so an ad is ready for the next ShowFullBanner.
		UM_AdManager.Instance.LoadInterstitialAd();
	}

	void OnBillingConnectFinishedAction (UM_BillingConnectionResult result) {
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
		if(result.isSuccess) {
			Debug.Log ("Connected");
		} else {
			Debug.Log ("Failed to connect");
		}
	}

	public void CheckTimeToShowFullBanner()
	{
		timePlayed++;
		System.DateTime currentDateTime = System.DateTime.UtcNow;
		// Example: with lastTime at 0 s, a call at 45 s gives 45000 and shows nothing; a call at
		// 70 s shows an ad and restarts the interval there.
		double milliseconds = (currentDateTime - lastTime).TotalMilliseconds;
		if (milliseconds > 60000)
		{
			lastTime = currentDateTime;
			timePlayed = 0;
			ShowFullBanner();
		}
	}

	public void ShowBanner () 
	{
		// CHECK SDK INITIALIZATION
		if (DataScript.Instance.IsBuyRemoveAds())
		{
			return;
		}

		if (!UM_AdManager.instance.IsInited) 
		{
			// SDK NOT INITIALIZED YET, LET'S DO IT NOW
			UM_AdManager.instance.Init();
		}

		// CHECK IF WE ALREADY HAVE BANNER CREATED
		if(bannerId1 <= 0) 
		{
			//THIS IS OUR FIRST TIME, SO WE HAVE TO CREATE IT
			bannerId1 = UM_AdManager.instance.CreateAdBanner(TextAnchor.LowerCenter);
		}
		// SHOW BANNER, in any scene without a game in play (the menu has no GameController)
		if (!UM_AdManager.Instance.IsBannerOnScreen(bannerId1) && (GameController.Instance == null || GameController.Instance.GSM.gameState != GameState.Playing))
		{
			UM_AdManager.instance.ShowBanner (bannerId1);
		}
	}

	public void HideBanner()
	{
		if (UM_AdManager.instance != null)
		{
			UM_AdManager.instance.HideBanner(bannerId1);
		}
	}

	public void DestroyBanner()
	{
		if (UM_AdManager.instance != null)
		{
			UM_AdManager.instance.DestroyBanner(bannerId1);
		}
		// Resetting the id makes the next ShowBanner create a new banner.
		bannerId1 = 0;
	}

	public void ShowFullBanner()
	{
		if (DataScript.Instance.IsBuyRemoveAds())
		{
			return;
		}
		else 
		{
			UM_AdManager.Instance.ShowInterstitialAd();
		}
	}

	void OnDestroy()
	{
		DestroyBanner();
	}
}
