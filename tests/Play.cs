using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine with empty PlayerPrefs for each test, driven by the example's commands; what the
/// game prints is kept in Output.
/// </summary>
public static class Play
{
    public static StringWriter Output;

    public static void FreshEngine()
    {
        Engine.Reset();
        Output = new StringWriter();
        Engine.Output = Output;
        // The reachability check asks a closed port on this machine, so the game sees no network.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
    }

    public static void Launch()
    {
        FreshEngine();
        Scenes.Launch();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Execute(line);
    }

    /// <summary>
    /// Runs frames until the condition holds, ten seconds at most; at the phone's pace, 60 a real
    /// second, while work runs on another thread (the leaderboard's reachability check).
    /// </summary>
    public static void Until(System.Func<bool> condition, bool atPhonePace = false)
    {
        for (int i = 0; i < 600 && !condition(); i++)
        {
            if (atPhonePace)
                System.Threading.Thread.Sleep(16);
            Engine.Frame();
        }
        Assert.True(condition());
    }

    public static GameObject Find(string name) => Engine.Find(name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static bool Pressable(string name) => Find(name) != null && Get<UnityEngine.UI.Button>(name).interactable;

    public static void NoErrors() => Assert.Empty(Engine.Errors);
}

/// <summary>A level of one hero, with the spawner held so that each test sends its own enemies.</summary>
public static class HeroLevel
{
    public static void Start(int hero = 0)
    {
        Play.FreshEngine();
        PlayerPrefs.SetInt(hero + "", 1);
        PlayerPrefs.SetInt("currentId", hero);
        Scenes.Launch();
        Play.Do("click Play");
        Spawner.instance.enabled = false;
        Play.Do("wait 0.1");
    }

    public static PlayerController Hero => PlayerController.Instance;

    /// <summary>Kind: 0 EnemyScript, 1 AppearableEnemy, 2 FastAttackEnemy, 3 LongAttacker, 4 PullbackableEnemy, 5 TeleportableEnemy.</summary>
    public static T Spawn<T>(int kind, string side, float distance, int health = 0) where T : EnemyScript
    {
        Spawner.instance.spawnDistance = distance;
        T enemy = Spawner.instance.SpawnEnemy(kind, side).GetComponent<T>();
        if (health > 0)
            enemy.health = health;
        return enemy;
    }

    public static EnemyScript Spawn(int kind, string side, float distance, int health = 0) => Spawn<EnemyScript>(kind, side, distance, health);
}
