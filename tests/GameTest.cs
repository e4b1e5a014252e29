using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's menu from cleared PlayerPrefs in a file of its own, with the
/// Russian texts of the scenes (no translation branch) unless it picks a language.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".prefs.json");
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    static GameTest()
    {
        // MenuScript checks the internet on start: the proxy keeps that call on this machine.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
    }

    protected GameTest()
    {
        Language("ru-RU");
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        MenuScript.isFirstLoad = true;
        LanguageMenu.isEnglish = false;
        Sound.Enabled = true;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    protected static void Language(string culture)
    {
        CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(culture);
    }

    /// <summary>
    /// Starts the menu on a fresh install; with seed, starts it again as a new run later the same day
    /// (no daily reward) with the prefs that seed sets.
    /// </summary>
    protected void Start(Action seed = null)
    {
        Program.Start(prefs);
        if (seed == null) return;
        PlayerPrefs.SetString("LastTimePlayed", DateTime.Now.ToString());
        seed();
        PlayerPrefs.Save();
        MenuScript.isFirstLoad = true;
        Program.Start(prefs);
    }

    /// <summary>Starts map n from the menu, as its card does, with the chosen prefs.</summary>
    protected void Play(int n, Action seed = null)
    {
        Start(seed);
        ((MenuScript)UnityEngine.Object.FindObjectOfType(typeof(MenuScript))).levelBttns(n);
        Host.Frame();
        Host.Frame();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string c in commands) Program.Run(c);
    }

    protected static GameObject Find(string path) { return Program.Find(path); }
    protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
    protected static string TextOf(string path) { return Get<Text>(path).text; }
    protected static bool Shown(string path) { return Find(path).activeInHierarchy; }
    protected static CarScript Car { get { return GameObject.FindGameObjectWithTag("CAR").transform.GetChild(0).GetComponent<CarScript>(); } }

    /// <summary>Runs frames until the condition holds, at most the given simulated seconds.</summary>
    protected static void Until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds / Host.FrameStep && !condition(); i++) Host.Frame();
        Assert.True(condition(), "not reached in " + seconds + " s");
    }
}
