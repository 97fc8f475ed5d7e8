// Stand-ins for the mobile plugin's services, plain: ads (UM_AdManager) keep the banner state and
// print what they show; billing (UM_InAppPurchaseManager) answers unpaid, so a purchase fails
// unless a test marks the product bought; the leaderboard (UM_GameServiceManager) connects on the
// next frame, keeps each board's best score and prints the board; sharing (UM_ShareUtility) prints
// the link.
// BaseIOSFeaturePreview and WPNFeaturePreview are the plugin's MonoBehaviour bases.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class UM_Plugins
{
    internal static void Reset()
    {
        UM_AdManager.instance = new UM_AdManager();
        UM_AdManager.OnInterstitialClosed = null;
        UM_InAppPurchaseManager.instance = new UM_InAppPurchaseManager();
        UM_InAppPurchaseManager.OnBillingConnectFinishedAction = null;
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction = null;
        UM_GameServiceManager.instance = new UM_GameServiceManager();
        UM_GameServiceManager.OnPlayerConnected = null;
        UM_GameServiceManager.OnPlayerDisconnected = null;
    }
}

public class UM_AdManager
{
    public static UM_AdManager instance = new UM_AdManager();
    public static UM_AdManager Instance => instance;
    public static Action OnInterstitialClosed;

    readonly HashSet<int> banners = new HashSet<int>(), shown = new HashSet<int>();
    int lastBanner;
    public bool IsInited { get; private set; }
    public int InterstitialsShown { get; private set; }

    public void Init() => IsInited = true;

    /// <summary>
    /// The anchor is ignored and the banner gets no position, unlike the plugin, which places the
    /// banner at the given anchor on screen.
    /// </summary>
    public int CreateAdBanner(TextAnchor anchor)
    {
        banners.Add(++lastBanner);
        return lastBanner;
    }

    public bool IsBannerOnScreen(int id) => shown.Contains(id);

    public void ShowBanner(int id)
    {
        if (banners.Contains(id) && shown.Add(id))
            Engine.Print("[ads] banner " + id + " shown");
    }

    public void HideBanner(int id)
    {
        if (shown.Remove(id))
            Engine.Print("[ads] banner " + id + " hidden");
    }

    public void DestroyBanner(int id)
    {
        HideBanner(id);
        banners.Remove(id);
    }

    /// <summary>
    /// Empty body: no ad is fetched here, unlike the plugin, which requests one from the ad
    /// network.
    /// </summary>
    public void LoadInterstitialAd() { }

    public void ShowInterstitialAd()
    {
        InterstitialsShown++;
        Engine.Print("[ads] interstitial shown");
        // OnInterstitialClosed fires at once, inside this call, while on a device it fires only
        // when the player closes the ad.
        OnInterstitialClosed?.Invoke();
    }
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_InAppProduct
{
    public string id;
    public string AndroidId;
}

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager
{
    public static UM_InAppPurchaseManager instance = new UM_InAppPurchaseManager();
    public static Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
    public static Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;

    readonly HashSet<string> bought = new HashSet<string>();

    /// <summary>
    /// Billing reports success at once and inside the call, without reaching a store, while the
    /// plugin reports the result later, when the store connection finishes.
    /// </summary>
    public void Init() => OnBillingConnectFinishedAction?.Invoke(new UM_BillingConnectionResult { isSuccess = true });

    public bool IsProductPurchased(string id) => bought.Contains(id);

    /// <summary>Only a test calls this: the store then reports the product as bought.</summary>
    public void MarkPurchasedForTest(string id) => bought.Add(id);

    public void Purchase(string id)
    {
        bool paid = bought.Contains(id);
        Engine.Print("[billing] purchase of " + id + (paid ? " succeeded" : " failed: not paid"));
        OnPurchaseFlowFinishedAction?.Invoke(new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct { id = id, AndroidId = id } });
    }
}

public enum UM_ConnectionState { DISCONNECTED, CONNECTED }

public class UM_GameServiceManager
{
    public static UM_GameServiceManager instance = new UM_GameServiceManager();
    public static Action OnPlayerConnected;
    public static Action OnPlayerDisconnected;

    readonly Dictionary<string, long> best = new Dictionary<string, long>();
    public UM_ConnectionState ConnectionSate { get; private set; }

    /// <summary>Signing in takes a moment, as on a phone: the player is connected on the next frame.</summary>
    public void Connect() => Engine.NextFrame(() =>
    {
        if (ConnectionSate == UM_ConnectionState.CONNECTED)
            return;
        ConnectionSate = UM_ConnectionState.CONNECTED;
        Engine.Print("[leaderboard] connected");
        OnPlayerConnected?.Invoke();
    });

    public void Disconnect()
    {
        ConnectionSate = UM_ConnectionState.DISCONNECTED;
        OnPlayerDisconnected?.Invoke();
    }

    public long GetBestScore(string board) => best.TryGetValue(board, out long s) ? s : 0;

    public void SubmitScore(string board, long score)
    {
        if (ConnectionSate != UM_ConnectionState.CONNECTED)
            return;
        best[board] = Math.Max(GetBestScore(board), score);
    }

    public void ShowLeaderBoardUI(string board) => Engine.Print("[leaderboard] " + board + ": best " + GetBestScore(board));
}

public static class UM_ShareUtility
{
    public static void FacebookShare(string url) => Engine.Print("[share] " + url);
}

public class BaseIOSFeaturePreview : MonoBehaviour { }

public class WPNFeaturePreview : MonoBehaviour { }
