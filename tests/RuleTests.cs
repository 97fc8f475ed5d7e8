/*
 * Checks the rules that need no scene by calling the game's classes directly, and the constructor
 * gives each test a fresh engine. The tests cover spawn quotas, the state-change event, the daily
 * reward cycle and the potion cap.
 */
using UnityEngine;
using Xunit;

/// <summary>The game's rules that need no scene, through its own classes on the engine stand-in.</summary>
public class RuleTests
{
    public RuleTests() => Play.FreshEngine();

    [Fact]
    public void SpawnQuotasAreNeverPassed()
    {
        // Every one of twenty seeds must give the same counts, so the quotas hold however the
        // draws fall.
        for (int seed = 0; seed < 20; seed++)
        {
            Random.InitState(seed);
            var three = new LevelSpawnDataControler(1, 10);
            var counts = new int[3];
            for (int i = 0; i < 10; i++)
                counts[three.GetRandomTypeInThree(0, 1, 2, 10, 3, 3)]++;
            Assert.Equal(new[] { 3, 3, 4 }, counts);

            var two = new LevelSpawnDataControler(1, 10);
            int firsts = 0;
            for (int i = 0; i < 10; i++)
                firsts += two.GetRandomTypeInTwo(7, 8, 10, 4) == 7 ? 1 : 0;
            Assert.Equal(4, firsts);
        }
    }

    [Fact]
    public void StateChangeEventSeesNewAndLastState()
    {
        GameStateManager gsm = GameStateManager.Instance();
        gsm.SetGameState(GameState.Playing);
        string seen = null;
        // The handler reads the manager during the event, so the event must fire after both fields
        // have been updated.
        OnStateChangeHandler handler = () => seen = gsm.lastGameState + ">" + gsm.gameState;
        gsm.OnStateChange += handler;
        gsm.SetGameState(GameState.Paused);
        gsm.OnStateChange -= handler;
        Assert.Equal("Playing>Paused", seen);
    }

    static DailyRewardController Daily()
    {
        var go = new GameObject("daily");
        // The object stays inactive until every field the controller uses and a CoinManager exist,
        // so whatever runs on activation finds them in place.
        go.SetActive(false);
        DailyRewardController daily = go.AddComponent<DailyRewardController>();
        daily.dayButtons = new UnityEngine.UI.Button[7];
        for (int i = 0; i < 7; i++)
        {
            daily.dayButtons[i] = new GameObject("day").AddComponent<UnityEngine.UI.Button>();
            daily.dayButtons[i].gameObject.AddComponent<Animator>();
        }
        daily.receiveCoinText = new GameObject("text").AddComponent<UnityEngine.UI.Text>();
        daily.receivePanel = new GameObject("receive");
        daily.scrollRewardPanel = new GameObject("scroll");
        new GameObject("coins").AddComponent<CoinManager>();
        go.SetActive(true);
        return daily;
    }

    [Fact]
    public void DailyRewardOncePerDayOnASevenDayCycle()
    {
        DailyRewardController daily = Daily();
        Assert.True(daily.CanGetReward());
        int[] paid = new int[8];
        for (int day = 0; day < 8; day++)
        {
            int before = CoinManager.coin;
            daily.GetDailyReward();
            paid[day] = CoinManager.coin - before;
        }
        // Seven days pay from 100 up to 2000, and the eighth claim wraps back to 100.
        Assert.Equal(new[] { 100, 200, 500, 700, 1000, 1500, 2000, 100 }, paid);
        Assert.False(daily.CanGetReward());
        Assert.False(daily.CheckDailyReward());
        // A last claim dated 31 December of the year before opens a new day, while one dated a
        // month ahead does not.
        daily.SetTime(31, 12, System.DateTime.Now.Year - 1);
        Assert.True(daily.CheckDailyReward());
        daily.SetTime(System.DateTime.Now.Day, System.DateTime.Now.Month + 1, System.DateTime.Now.Year);
        Assert.False(daily.CheckDailyReward());
    }

    [Fact]
    public void PotionsStopAtFive()
    {
        CoinManager coins = new GameObject("coins").AddComponent<CoinManager>();
        for (int i = 0; i < 8; i++)
            if (coins.CanBuyHealth())
                coins.BuyItemHealth();
        Assert.Equal(5, coins.GetNumItemHealth());
        Assert.False(coins.CanBuyHealth());
        Assert.True(coins.CanBuyMana());
    }
}
