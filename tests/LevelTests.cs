/*
 * Drives the level scene end to end. HeroLevel.Start enters the level with the spawner off, so
 * enemies come only from HeroLevel.Spawn with a kind, a side and a distance. Do then taps, clicks,
 * presses keys and waits, and the checks read live objects, UI texts, PlayerPrefs and the printed
 * output. Until steps frame by frame wherever a wait can't fix the moment of a change.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The level's jobs, on the level scene that the example builds, driven by its commands.</summary>
public class LevelTests
{
    /// <summary>
    /// Both taps are at the same height and differ only in x; the tests show each tap dashes the
    /// hero one unit, right to x 1 or left to x -1.
    /// </summary>
    const string TapRight = "tap 600 300", TapLeft = "tap 200 300";

    [Fact]
    public void ATapDashesAndKillsTheEnemyInReach()
    {
        HeroLevel.Start();
        // Kind 0 is the plain EnemyScript, placed 2 units to the right, within one right dash.
        EnemyScript enemy = HeroLevel.Spawn(0, "right", 2);
        Do(TapRight, "wait 0.5");
        Assert.True(enemy.isDie);
        Assert.Equal("1", Text("ScoreText"));
        Assert.True(HeroLevel.Hero.transform.position.x > 0.4f);
        Do("wait 1.5");
        // The test uses == rather than Assert.Null so that the engine's Object equality, as in
        // Unity, reports the destroyed enemy as null.
        Assert.True(enemy == null);
        NoErrors();
    }

    [Fact]
    public void ADashWithNoEnemyMisses()
    {
        HeroLevel.Start();
        Do(TapLeft, "wait 0.35");
        Assert.Equal(-1, HeroLevel.Hero.transform.position.x, 2);
        Assert.Equal("left", HeroLevel.Hero.currentDirection);
        Assert.NotNull(Find("Miss"));
        // RightArrow dashes like a tap, bringing the hero from -1 back to 0.
        Do("wait 0.5", "key RightArrow", "wait 0.5");
        Assert.Equal(0, HeroLevel.Hero.transform.position.x, 2);
    }

    [Fact]
    public void TapsInTheBottomFifthOrWhilePausedDoNothing()
    {
        HeroLevel.Start();
        Do("tap 600 90", "wait 0.5", "click Pause", TapRight, "wait 0.5");
        // Exact equality is used because neither the tap low on the screen nor the tap while
        // paused may move the hero at all.
        Assert.Equal(0, HeroLevel.Hero.transform.position.x);
        Do("click Resume", TapRight, "wait 0.5");
        Assert.Equal(1, HeroLevel.Hero.transform.position.x, 2);
    }

    [Fact]
    public void SpawnerSendsEnemiesFromBothSidesAndMoreEachLevel()
    {
        HeroLevel.Start();
        Spawner spawner = Spawner.instance;
        spawner.StartLevel(1);
        spawner.enabled = true;
        Do("wait 12");
        EnemyScript[] enemies = Engine.Live.Select(o => o.GetComponent<EnemyScript>()).Where(e => e != null).ToArray();
        Assert.Contains(enemies, e => e.currentSide == "left");
        Assert.Contains(enemies, e => e.currentSide == "right");
        // Right-side enemies keep rotation.y at 0, while left-side ones are turned; mapping any
        // non-zero y to 180 keeps the check independent of the quaternion's exact value.
        Assert.All(enemies, e => Assert.Equal(e.currentSide == "right" ? 0 : 180, e.transform.rotation.y == 0 ? 0 : 180));
        // numEnemyLeft is read once, before KillEnemy lowers it, so every enemy left in level one
        // is killed and the level advances.
        for (int i = spawner.numEnemyLeft; i > 0; i--)
            spawner.KillEnemy();
        Assert.Equal(2, spawner.currentLevel);
        Assert.Equal(7, spawner.numEnemyLeft);
        EnemyScript faster = HeroLevel.Spawn(0, "left", 8);
        // Level 2 scales the speed by 1.1, so -1.5 becomes -1.65.
        Assert.Equal(-1.5f * 1.1f, faster.moveSpeed, 3);
        NoErrors();
    }

    [Fact]
    public void EnemiesWalkInFromTheirSideAndStrike()
    {
        HeroLevel.Start();
        EnemyScript left = HeroLevel.Spawn(0, "left", 3);
        Do("wait 1");
        Assert.True(left.transform.position.x > -2.5f);
        Do("wait 1.5");
        Assert.Equal(2, HeroLevel.Hero.currentHealth);
        // The bar's x scale is the health fraction: 2 of 3 is about 0.67. canGetHit stays false
        // while the hero recovers.
        Assert.Equal(0.67f, HeroLevel.Hero.healthBar.transform.localScale.x, 2);
        Assert.False(HeroLevel.Hero.canGetHit);
    }

    [Fact]
    public void BasicEnemyIsStunnedByAHitItSurvives()
    {
        HeroLevel.Start();
        // health: 2 overrides the spawned value, so the first dash stuns the enemy instead of
        // killing it.
        EnemyScript enemy = HeroLevel.Spawn(0, "right", 2, health: 2);
        Do(TapRight, "wait 0.2");
        Assert.True(enemy.isStun);
        Assert.False(enemy.isDie);
        Do("wait 0.3");
        Assert.False(enemy.isStun);
        Do(TapRight, "wait 0.3");
        Assert.True(enemy.isDie);
    }

    [Fact]
    public void PullbackableEnemyIsKnockedBack()
    {
        HeroLevel.Start();
        var enemy = HeroLevel.Spawn<PullbackableEnemy>(4, "right", 2);
        Do(TapRight);
        // Until stops on the knockback's first frame, so hitAt is where the push begins rather
        // than a point partway through it.
        Until(() => enemy.isPullback);
        float hitAt = enemy.transform.position.x;
        Do("wait 0.4");
        Assert.InRange(enemy.transform.position.x - hitAt, 1.8f, 2);
        Do("wait 0.3");
        Assert.False(enemy.isPullback);
        Assert.False(enemy.isDie);
    }

    [Fact]
    public void TeleportableEnemyTeleportsBehindTheHero()
    {
        HeroLevel.Start();
        var enemy = HeroLevel.Spawn<TeleportableEnemy>(5, "right", 2);
        Do(TapRight, "wait 0.25");
        Assert.Equal("Teleporting", enemy.tag);
        Do("wait 0.3");
        Assert.Equal("left", enemy.currentSide);
        // The enemy now stands on the left, 1.2 units behind the hero, to within 0.1.
        Assert.Equal(HeroLevel.Hero.transform.position.x - 1.2f, enemy.transform.position.x, 1);
        Do("wait 0.4");
        Assert.Equal("Enemy", enemy.tag);
        Assert.False(enemy.isTeleporting);
    }

    [Fact]
    public void FastAttackerStopsThenChargesAndKillsOnTouch()
    {
        HeroLevel.Start();
        var enemy = HeroLevel.Spawn<FastAttackEnemy>(2, "right", 5);
        Do("wait 0.8");
        Assert.True(enemy.hasStop);
        Assert.Equal("PrepareFastAttack", enemy.GetComponent<Animator>().currentState);
        Do("wait 1.2");
        Assert.True(enemy.hasTouchPlayer);
        Assert.Equal(2, HeroLevel.Hero.currentHealth);
        // The charge carries the enemy from 5 past the hero's start at 0, and the contact costs
        // one health.
        Assert.True(enemy.transform.position.x < 0);
        Do("wait 1.5");
        Assert.True(enemy == null);
    }

    [Fact]
    public void LongAttackerStopsThenWalksOn()
    {
        HeroLevel.Start();
        var enemy = HeroLevel.Spawn<LongAttacker>(3, "left", 4);
        // The stop is read on its first frame, so the next 0.2 s must show no movement and the 0.5
        // s after that more than 0.3 units.
        Until(() => enemy.hasStop);
        float stoppedAt = enemy.transform.position.x;
        Do("wait 0.2");
        Assert.Equal(stoppedAt, enemy.transform.position.x, 2);
        Do("wait 0.5");
        Assert.True(enemy.transform.position.x > stoppedAt + 0.3f);
    }

    [Fact]
    public void AppearableEnemyAppearsThenShootsOrRuns()
    {
        HeroLevel.Start();
        var enemy = HeroLevel.Spawn<AppearableEnemy>(1, "right", 4);
        enemy.percent_skill_attack = 0;
        Do("wait 0.3");
        Assert.Equal(4, enemy.transform.position.x, 2);
        Do("wait 0.6");
        // Exactly one FastAttackEnemy is live: the count plus one must equal 2.
        Assert.Equal(2, Engine.Live.Count(o => o.GetComponent<FastAttackEnemy>() != null) + 1);
        Do("wait 0.4");
        Assert.True(enemy.isAppear);
        Assert.True(enemy.transform.position.x < 4);
        NoErrors();
    }

    [Fact]
    public void HitsCostHealthOnceABlinkAndDeathEndsTheGame()
    {
        HeroLevel.Start();
        PlayerController hero = HeroLevel.Hero;
        hero.Die("right");
        // The second hit lands while the hero is still blinking and costs nothing, so health falls
        // from 3 only to 2.
        hero.Die("right");
        Assert.Equal(2, hero.currentHealth);
        Do("wait 1.5");
        hero.Die("right");
        Do("wait 1.5");
        hero.Die("left");
        Assert.True(hero.isDie);
        Assert.Equal(0, hero.healthBar.transform.localScale.x);
        Do("wait 1");
        // The panel comes after a delay: it is absent 1 s after the fatal hit and present by 1.6
        // s, with timeScale at 0.
        Assert.Null(Find("GameOverPanel"));
        Do("wait 0.6");
        Assert.NotNull(Find("GameOverPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PotionsHealManaReadiesSkillsAndKillsDropThem()
    {
        HeroLevel.Start();
        Do("click HealthPotion");
        Assert.Equal("1", Text("HealthPotionCount"));
        // This hit leaves health at 2, so the next potion restores 3 and the count reaches 0, both
        // on screen and in CoinManager.
        HeroLevel.Hero.Die("right");
        Do("click HealthPotion");
        Assert.Equal(3, HeroLevel.Hero.currentHealth);
        Assert.Equal("0", Text("HealthPotionCount"));
        Assert.Equal(0, CoinManager.Instance.GetNumItemHealth());

        Do("click ManaPotion");
        Assert.Equal("0", Text("ManaPotionCount"));
        Assert.True(Get<Skill1Button>("Skill1Left").canUseSkill);
        Assert.True(Get<SkillCenterButton>("SkillCenter").canUseSkill);
        Assert.Equal(0, Get<Skill3Button>("Skill3Right").foreGround.fillAmount);

        EnemyScript enemy = HeroLevel.Spawn(0, "right", 2);
        // percentLife = 1 makes this kill drop a health potion, as the count returning to 1 shows.
        enemy.GetComponent<ItemDrop>().percentLife = 1;
        Do(TapRight, "wait 0.5");
        Assert.Equal("1", Text("HealthPotionCount"));
        Assert.Equal(1, CoinManager.Instance.GetNumItemHealth());
    }

    [Fact]
    public void PauseStopsTheEnemiesAndQuitResetsTheScore()
    {
        HeroLevel.Start();
        EnemyScript enemy = HeroLevel.Spawn(0, "right", 4);
        Do("click Pause");
        Assert.NotNull(Find("PausePanel"));
        Assert.True(UM_AdManager.instance.IsBannerOnScreen(1));
        Do("wait 1");
        // While paused, the enemy holds its spawn position for a whole second.
        Assert.Equal(4, enemy.transform.position.x, 2);
        Do("click Resume", "wait 1");
        Assert.Null(Find("PausePanel"));
        Assert.True(enemy.transform.position.x < 3);
        Assert.False(UM_AdManager.instance.IsBannerOnScreen(1));
        DataManager.Instance.currentScore = 5;
        Do("click Pause", "click PauseQuit");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(0, DataManager.Instance.currentScore);
    }

    [Fact]
    public void GameOverSavesTheScoreKeepsTheHighScoreAndOffersReplayAndQuit()
    {
        HeroLevel.Start();
        PlayerPrefs.SetInt("HiScore", 10);
        DataManager.Instance.highScore = 10;
        DataManager.Instance.currentScore = 3;
        // Hits 1.5 s apart each count, taking health from 3 to 0; the extra 0.5 s then covers the
        // panel's delay.
        for (int i = 0; i < 3; i++)
        {
            HeroLevel.Hero.Die("right");
            Do("wait 1.5");
        }
        Do("wait 0.5");
        Assert.Equal("3", Text("GameOverScore"));
        // The score of 3 is saved, but the high score and the leaderboard both keep 10.
        Assert.Equal("10", Text("GameOverHiScore"));
        Assert.Equal(3, PlayerPrefs.GetInt("Score"));
        Assert.Equal(10, UM_GameServiceManager.instance.GetBestScore("Anime War LeaderBoard"));
        Assert.True(UM_AdManager.instance.IsBannerOnScreen(1));
        Do("click Share", "click RateGame");
        Assert.Contains("[share] https://play.google.com/store/apps/details?id=com.elbetor.animewar", Output.ToString());
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.elbetor.animewar", Output.ToString());
        Do("click Replay");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(3, HeroLevel.Hero.currentHealth);
        Assert.Equal(1, Time.timeScale);
        for (int i = 0; i < 3; i++)
        {
            HeroLevel.Hero.Die("right");
            Do("wait 1.5");
        }
        Do("wait 0.5", "click GameOverQuit");
        Assert.Equal(0, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void AnInterstitialAtMostOnceAMinute()
    {
        HeroLevel.Start();
        Do("click Pause", "click PauseQuit", "click Play");
        Assert.Equal(0, UM_AdManager.instance.InterstitialsShown);
        // Reflection backdates the private lastTime by two minutes, past the one-minute gap,
        // instead of waiting in real time.
        typeof(AdmobManager).GetField("lastTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(AdmobManager.Instance, System.DateTime.UtcNow.AddMinutes(-2));
        Do("click Pause", "click PauseQuit");
        Assert.Equal(1, UM_AdManager.instance.InterstitialsShown);
        Do("click Play", "click Pause", "click PauseQuit");
        // This quit comes within a minute of the interstitial just shown, so no new one is added.
        Assert.Equal(1, UM_AdManager.instance.InterstitialsShown);
    }

    [Fact]
    public void BackgroundTilesFollowTheHero()
    {
        HeroLevel.Start();
        for (int i = 0; i < 12; i++)
            Do(TapRight, "wait 0.7");
        GameObject[] tiles = Engine.Live.Where(o => o.GetComponent<BackgroundScript>() != null).ToArray();
        // Twelve dashes put the hero at 12; a tile now sits at 10 and none at 0, so tiles are
        // moved on as the hero advances.
        Assert.Contains(tiles, t => t.transform.position.x == 10);
        Assert.DoesNotContain(tiles, t => t.transform.position.x == 0);
        Assert.Equal(12, HeroLevel.Hero.transform.position.x, 1);
    }

    [Fact]
    public void TheBackOverlayReturnsToTheMenu()
    {
        HeroLevel.Start();
        Assert.Contains("Back", GUI.Shown);
        // Back is reached by tapping its screen point, and it leaves GUI.Shown once the menu
        // loads.
        Do("tap 700 430", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.DoesNotContain("Back", GUI.Shown);
    }
}
