/*
 * Drives the menu scene: browsing and unlocking heroes, the shop, the daily reward, the rating
 * bonus, the sound switches, the leaderboard and ad removal. Most tests launch on empty prefs.
 * Those that must see what outlasts a restart point PlayerPrefs at a temporary file, use Restart
 * to quit and launch again on it, and delete the file at the end. The leaderboard test runs a
 * local listener as the web proxy so it can hold the network answer back.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The menu's jobs, on the menu scene that the example builds, driven by its commands.</summary>
public class MenuTests
{
    /// <summary>
    /// The coins are set after the reset and before the launch, so the menu opens with that
    /// balance.
    /// </summary>
    static void LaunchWithCoins(int coins)
    {
        FreshEngine();
        PlayerPrefs.SetInt("Coin", coins);
        Scenes.Launch();
    }

    /// <summary>Quits as a phone app does, then starts again on the same prefs file.</summary>
    static void Restart(string prefs)
    {
        Engine.Quit();
        FreshEngine();
        PlayerPrefs.Use(prefs);
        Scenes.Launch();
    }

    [Fact]
    public void BrowsingHeroesWrapsAndShowsNameOrPrice()
    {
        Launch();
        Assert.Equal("Ichigo", Text("HeroLabel"));
        Assert.False(Pressable("Unlock"));
        // Previous from the first hero wraps to the last one, which is locked, priced 5000 and can
        // be unlocked. Two Nexts then wrap past the first hero to the second, priced 1500.
        Do("click Previous");
        Assert.Equal("5000", Text("HeroLabel"));
        Assert.True(Pressable("Unlock"));
        Do("click Next", "click Next");
        Assert.Equal("1500", Text("HeroLabel"));
        NoErrors();
    }

    [Fact]
    public void UnlockingTakesThePriceAndIsKept()
    {
        LaunchWithCoins(2000);
        Do("click Next", "click Unlock");
        Assert.Equal("Renji", Text("HeroLabel"));
        Assert.Equal("500", Text("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("1"));
        // The next hero costs 3000, more than the 500 left, so Unlock changes nothing: the label
        // keeps the price, the coins stay the same and the key "2" stays 0.
        Do("click Next", "click Unlock");
        Assert.Equal("3000", Text("HeroLabel"));
        Assert.Equal(500, CoinManager.coin);
        Assert.Equal(0, PlayerPrefs.GetInt("2"));
    }

    [Fact]
    public void PlayLoadsTheHerosLevelOnlyWhenUnlocked()
    {
        Launch();
        Do("click Next", "click Play");
        Assert.Equal(0, Application.loadedLevel);
        Do("click Unlock", "click Play");
        // Once the hero is unlocked, Play loads scene 2 and stores the hero's index as currentId.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("currentId"));
        NoErrors();
    }

    [Fact]
    public void ShopSellsPotionsUpToFiveAndEscapeTogglesExit()
    {
        LaunchWithCoins(1000);
        Do("click Shop", "key Escape");
        Assert.Null(Find("ExitPanel"));
        for (int i = 0; i < 6; i++)
            Do("click BuyHealth");
        // Potions cost 100 each here. Four buys take the stock from 1 to the cap of 5 and the
        // coins from 1000 to 600, and the last two clicks are refused.
        Assert.Equal("5", Text("HealthPotions"));
        Assert.Equal(600, CoinManager.coin);
        for (int i = 0; i < 6; i++)
            Do("click BuyMana");
        Assert.Equal("5", Text("ManaPotions"));
        Assert.Equal(200, CoinManager.coin);
        Do("click CloseShop", "key Escape");
        Assert.NotNull(Find("ExitPanel"));
        Do("key Escape");
        Assert.Null(Find("ExitPanel"));
    }

    [Fact]
    public void PotionsAreRefusedShortOfCoins()
    {
        LaunchWithCoins(150);
        Do("click Shop", "click BuyHealth", "click BuyMana");
        // 150 coins buy one health potion, raising it from 1 to 2. The 50 left can't pay for mana,
        // which stays at 1.
        Assert.Equal("2", Text("HealthPotions"));
        Assert.Equal("1", Text("ManaPotions"));
        Assert.Equal(50, CoinManager.coin);
    }

    [Fact]
    public void DailyRewardOnceADayAndAgainOnALaterDate()
    {
        string prefs = Path.GetTempFileName();
        FreshEngine();
        PlayerPrefs.Use(prefs);
        Scenes.Launch();
        int coins = CoinManager.coin;
        Do("click DailyReward", "click Day1");
        Assert.Equal("You've got 100 coins", Text("ReceiveText"));
        Assert.Equal(coins + 100, CoinManager.coin);
        Do("click ReceiveOK");
        Assert.False(Pressable("DailyReward"));
        Restart(prefs);
        Assert.False(Pressable("DailyReward"));
        // Backdating the stored year makes the last claim old, so the next launch offers the
        // reward again, now Day2 at 200.
        PlayerPrefs.SetInt("year", 2000);
        Restart(prefs);
        Assert.True(Pressable("DailyReward"));
        Do("click DailyReward", "click Day2");
        Assert.Equal("You've got 200 coins", Text("ReceiveText"));
        File.Delete(prefs);
    }

    [Fact]
    public void RatingBonusFromTheFourthLaunchOnce()
    {
        string prefs = Path.GetTempFileName();
        FreshEngine();
        PlayerPrefs.Use(prefs);
        Scenes.Launch();
        // Bonus is absent on launches one to three; after the third Restart the test is on the
        // fourth launch, where the bonus appears.
        for (int launch = 2; launch <= 4; launch++)
        {
            Assert.Null(Find("Bonus"));
            Restart(prefs);
        }
        int coins = CoinManager.coin;
        Do("click Bonus", "click RateBonus", "click BonusOK");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.elbetor.animewar", Output.ToString());
        Assert.Equal(coins + 500, CoinManager.coin);
        Assert.Equal(4, PlayerPrefs.GetInt("rate"));
        Restart(prefs);
        Assert.Null(Find("Bonus"));
        File.Delete(prefs);
    }

    [Fact]
    public void SoundAndMusicSwitchesAreKeptAfterARestart()
    {
        string prefs = Path.GetTempFileName();
        FreshEngine();
        PlayerPrefs.Use(prefs);
        Scenes.Launch();
        Sprite on = Get<UnityEngine.UI.Image>("Music").sprite;
        Do("click Sound", "click Music");
        Assert.False(SoundManager.Instance.isSoundEnable);
        // The AudioSource follows the music switch: it is off here, still off after the restart,
        // and back on when Music is clicked.
        Assert.False(Get<AudioSource>("SoundManager").enabled);
        Assert.NotSame(on, Get<UnityEngine.UI.Image>("Music").sprite);
        Restart(prefs);
        Assert.False(SoundManager.Instance.isSoundEnable);
        Assert.False(SoundManager.Instance.isMusicEnable);
        Assert.False(Get<AudioSource>("SoundManager").enabled);
        Assert.Equal("off", Get<UnityEngine.UI.Image>("Sound").sprite.name);
        Do("click Music");
        Assert.True(Get<AudioSource>("SoundManager").enabled);
        File.Delete(prefs);
    }

    [Fact]
    public async Task LeaderboardShowsTheHighScoreOrConnectsByHand()
    {
        FreshEngine();
        PlayerPrefs.SetInt("HiScore", 42);
        Scenes.Launch();
        Do("wait 0.1", "click LeaderBoard");
        Assert.Contains("[leaderboard] Anime War LeaderBoard: best 42", Output.ToString());
        UM_GameServiceManager.instance.Disconnect();
        Do("click LeaderBoard");
        // The offline answer comes from another thread, so Until sleeps between frames instead of
        // running them at full speed.
        Until(() => Find("NetworkPopup") != null, atPhonePace: true);
        Assert.False(GameService.Instance.HasConnected());
        Do("click NetworkClose");
        Assert.Null(Find("NetworkPopup"));

        // Online: the check doesn't hold up the frames, and the score goes up once connected.
        PlayerPrefs.SetInt("HiScore", 50);
        // Port 0 lets the system pick a free port, and the proxy then sends the reachability check
        // here.
        using var online = new TcpListener(IPAddress.Loopback, 0);
        online.Start();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)online.LocalEndpoint).Port);
        var clicked = new ManualResetEventSlim();
        Task<bool> answer = Task.Run(() =>
        {
            using TcpClient client = online.AcceptTcpClient();
            var request = new StreamReader(client.GetStream());
            while (!string.IsNullOrEmpty(request.ReadLine())) { }
            // The reply waits for the test's signal that the click has returned. If the click had
            // blocked on the check, this wait would time out after 5 s and the task would report
            // false.
            bool clickReturnedFirst = clicked.Wait(5000);
            client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\n\r\nok"));
            return clickReturnedFirst;
        });
        Do("click LeaderBoard");
        clicked.Set();
        Until(() => UM_GameServiceManager.instance.GetBestScore("Anime War LeaderBoard") == 50, atPhonePace: true);
        Assert.True(await answer);
    }

    [Fact]
    public void RemoveAdsFailsUnpaidAndWorksOnceTheStoreReportsIt()
    {
        Launch();
        Assert.True(UM_AdManager.instance.IsBannerOnScreen(1));
        Do("click RemoveAds");
        Assert.Contains("Product removeAds purchase Failed", Output.ToString());
        Assert.False(DataScript.Instance.IsBuyRemoveAds());
        Assert.True(UM_AdManager.instance.IsBannerOnScreen(1));

        UM_InAppPurchaseManager.instance.MarkPurchasedForTest("removeAds");
        Do("click RemoveAds");
        Assert.True(DataScript.Instance.IsBuyRemoveAds());
        Assert.False(UM_AdManager.instance.IsBannerOnScreen(1));
        Do("click Play", "click Back");
        Assert.Null(Find("RemoveAds"));
        NoErrors();
    }
}
