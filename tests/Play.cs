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

    public static GameObject Find(string name) => Engine.Find(name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static bool Pressable(string name) => Find(name) != null && Get<UnityEngine.UI.Button>(name).interactable;

    public static void NoErrors() => Assert.Empty(Engine.Errors);
}
