/*
 * These tests start the menu through GameTest's Start, optionally after a lambda that seeds
 * PlayerPrefs, then click through panels with Run and check the saved PlayerPrefs and the visible
 * UI. PlayerPrefs is kept in the file named by prefs: Program.Start(prefs) relaunches on that same
 * file, and quitting writes to it. The tests cover the first-run defaults, the daily reward
 * streak, panel switching, sound, the shop, bonus videos and their cooldown, map cards, the
 * garage, localization, analytics, scrollbars and a debug key. Pay-outs are checked against the
 * starting 300 coins and 5 dollars.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Day-cell path prefix for the reward panel; a day number is appended, as in Day1.
    /// </summary>
    const string Days = "Canvas/Panels/Reward/Days/Day";

    /// <summary>
    /// Uses the current culture's default date format, the same kind of string that the tests store
    /// as LastTimePlayed.
    /// </summary>
    static string Yesterday() { return DateTime.Now.AddDays(-1).ToString(); }

    [Fact]
    public void FirstStartWritesDefaultsAndPaysTheFirstDailyReward()
    {
        Start();
        // Tuning strings hold one upgrade level per part, separated by f: the garage test shows
        // the motor in the first field and benzino in the fifth.
        Assert.Equal("0f0f0f0f0f0", PlayerPrefs.GetString("Tuning0"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsLevel6Opened"));
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(5, PlayerPrefs.GetInt("Dollars"));
        // The first of the five reward days is already marked as paid.
        Assert.Equal("1.0.0.0.0", PlayerPrefs.GetString("Reward"));
        Assert.True(Shown("Canvas/Panels/Reward"));
        Assert.False(Shown("Canvas/Panels/Maps"));
        Assert.Equal(Color.green, Get<Image>(Days + "1").color);
        // Day 1 is the day being paid (green), and day 2 is the next one (yellow).
        Assert.Equal(Color.yellow, Get<Image>(Days + "2").color);
        Run("click OK");
        Assert.False(Shown("Canvas/Panels/Reward"));
        Assert.True(Shown("Canvas/Panels/Maps") && Shown("MenuList") && Shown("CoinsText"));
        Assert.Equal("300", TextOf("CoinsText"));

        // The reward is saved with its day at once: a run killed before quitting does not pay it again.
        MenuScript.isFirstLoad = true;
        Program.Start(prefs);
        Assert.False(Shown("Canvas/Panels/Reward"));
        // The relaunch on the same prefs file pays no second reward: coins stay at 300.
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void MenuStartsWhileTheNetworkStalls()
    {
        // A proxy that takes the connection and never answers.
        TcpListener stalled = new TcpListener(IPAddress.Loopback, 0);
        stalled.Start();
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)stalled.LocalEndpoint).Port);
        try
        {
            Stopwatch clock = Stopwatch.StartNew();
            Start();
            Assert.True(Shown("Canvas/Panels/Reward"));
            // The menu must come up, reward panel included, within ten seconds despite the stalled
            // proxy.
            Assert.InRange(clock.Elapsed.TotalSeconds, 0, 10);
        }
        finally
        {
            // The default proxy is restored even when an assert fails, so later tests are not
            // routed to the dead listener.
            WebRequest.DefaultWebProxy = proxy;
            stalled.Stop();
        }
    }

    [Fact]
    public void DailyRewardFollowsTheStreak()
    {
        // The fifth day pays dollars and starts the streak again.
        Start(() => { PlayerPrefs.SetString("LastTimePlayed", Yesterday()); PlayerPrefs.SetString("Reward", "1.1.1.1.0"); });
        // The fifth day pays 3 dollars on top of the starting 5.
        Assert.Equal(5 + 3, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal("0.0.0.0.0", PlayerPrefs.GetString("Reward"));
        Assert.Equal(Color.green, Get<Image>(Days + "4").color);

        // The same day shows nothing and pays nothing.
        Start(() => PlayerPrefs.SetString("LastTimePlayed", DateTime.Now.ToString()));
        Assert.False(Shown("Canvas/Panels/Reward"));
        // Coins stay at the starting 300.
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));

        // A gap of more than one day resets the streak before paying.
        Start(() => { PlayerPrefs.SetString("LastTimePlayed", "01/01/2000"); PlayerPrefs.SetString("Reward", "1.1.0.0.0"); });
        // The streak restarts, and the reward is paid as day one.
        Assert.Equal("1.0.0.0.0", PlayerPrefs.GetString("Reward"));
    }

    [Fact]
    public void MenuButtonsShowOnePanelAndExitQuits()
    {
        Start(() => { });
        string[] panels = { "Maps", "Garage", "Shop", "BonusPanel" };
        string[] buttons = { "MapsButton", "GarageButton", "ShopButton", "BonusButton" };
        // The buttons are clicked from last to first so that Maps is the panel left shown when the
        // loop ends.
        for (int i = 3; i >= 0; i--)
        {
            Run("click " + buttons[i]);
            // Each click must leave exactly one panel of the four shown.
            Assert.Equal(new[] { panels[i] }, panels.Where(p => Shown("Canvas/Panels/" + p)));
        }
        Assert.True(Shown("Canvas/Panels/Maps"));
        Run("click ExitButton");
        Assert.True(Host.QuitRequested);
        // Quitting writes LastTimePlayed into the prefs file itself.
        Assert.Contains("LastTimePlayed", File.ReadAllText(prefs));
    }

    [Fact]
    public void SoundButtonTogglesTheMusic()
    {
        Start(() => { });
        AudioSource music = Get<AudioSource>("Main Camera");
        Run("click SoundButton");
        Assert.False(Sound.Enabled);
        Assert.False(music.isPlaying);
        // Muted, the button is drawn at an alpha of 100/255; on again, it returns to 1.
        Assert.Equal(100 / 255f, Get<Image>("SoundButton").color.a);
        Run("click SoundButton");
        Assert.True(Sound.Enabled && music.isPlaying);
        Assert.Equal(1f, Get<Image>("SoundButton").color.a);
    }

    [Fact]
    public void ShopTradesDollarsForCoins()
    {
        Start(() => { });
        Run("click ShopButton", "click Pack2");
        // Pack2 costs 2 dollars and gives 2500 coins: 5 - 2 = 3 dollars and 300 + 2500 = 2800
        // coins, which both labels show at once.
        Assert.Equal(3, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal(2800, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("2800", TextOf("CoinsText"));
        Assert.Equal("3", TextOf("DollarsText"));
        // Ten dollars are more than the three left: nothing changes.
        Run("click Pack4");
        Assert.Equal(3, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal(2800, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void BonusVideosPayAndUnlockTheDollarVideo()
    {
        Start(() => { });
        Run("click BonusButton", "click VideoDollar");
        // At first the dollar video pays nothing: dollars stay at 5.
        Assert.Equal(5, PlayerPrefs.GetInt("Dollars"));
        Run("click Video1", "click Video2", "click Video3");
        // Each coin video pays 200: 300 + 3 × 200 = 900.
        Assert.Equal(300 + 600, PlayerPrefs.GetInt("Coins"));
        Assert.False(Get<Button>("Video1").interactable);
        // The "s" format is sortable; its first 13 characters are the date and the hour, so the
        // saved time must fall in the current hour.
        Assert.Equal(DateTime.Now.ToString("s").Substring(0, 13), PlayerPrefs.GetString("MovieC1").Substring(0, 13));
        Assert.False(Shown("LOCKED"));
        // Watching all three coin videos hides LOCKED and enables the dollar video.
        Assert.True(Get<Button>("VideoDollar").interactable);
        Run("click VideoDollar");
        // The dollar video pays one dollar and then disables itself.
        Assert.Equal(6, PlayerPrefs.GetInt("Dollars"));
        Assert.False(Get<Button>("VideoDollar").interactable);
        // The log must show these three lines in this order; carriage returns are stripped so that
        // the check holds on any line ending.
        Assert.Contains("Video shown\nonNonSkippableVideoFinished\nVideo closed", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void BonusVideoCooldownLastsThreeHours()
    {
        string stamp(int hoursAgo) { return DateTime.Now.AddHours(-hoursAgo).ToString("s"); }
        // The date counts: a video watched yesterday at this time is open again.
        Start(() => { PlayerPrefs.SetString("MovieC1", stamp(0)); PlayerPrefs.SetString("MovieC2", stamp(4)); PlayerPrefs.SetString("MovieC3", stamp(24)); });
        // A video watched just now is still locked, one watched 4 hours ago is open again, which
        // bounds the cooldown between 0 and 4 hours.
        Assert.False(Get<Button>("Video1").interactable);
        Assert.True(Get<Button>("Video2").interactable);
        // 24 hours back gives the same clock time on the previous day, and it counts as open.
        Assert.True(Get<Button>("Video3").interactable);
    }

    [Fact]
    public void MapCardsShowStarsAndRecordsAndOpenForCoins()
    {
        Start(() => { PlayerPrefs.SetInt("Level1", 2); PlayerPrefs.SetInt("Level1Record", 55); PlayerPrefs.SetInt("Coins", 5400); });
        Assert.Equal("Рекорд: 55", TextOf("Map1/record"));
        // Two saved stars give alphas of 1, 1 and 0.3 on the card.
        Assert.Equal(new[] { 1f, 1f, 0.3f }, new[] { 1, 2, 3 }.Select(s => Get<Image>("Map1/Star" + s).color.a));
        Assert.False(Get<Button>("Map2").interactable);
        Assert.True(Shown("Map2/howToOpen"));
        Run("click Map3/howToOpen/Open");
        // Opening Map3 at this point changes nothing: the coins stay at 5400.
        Assert.Equal(5400, PlayerPrefs.GetInt("Coins"));
        Assert.False(Get<Button>("Map3").interactable);
        Run("click Map2/howToOpen/Open");
        // Opening Map2 takes 5000 of the 5400 coins and saves IsLevel2Opened as 1.
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsLevel2Opened"));
        Assert.True(Get<Button>("Map2").interactable);
        Assert.False(Shown("Map2/howToOpen"));
        Assert.True(Shown("Map2/record"));
    }

    [Fact]
    public void MapCardLoadsTheLevelWithATip()
    {
        Start(() => { });
        Run("click Map1");
        // Clicking a card shows the loading screen and a tip at once; the level itself appears
        // only after the next wait.
        Assert.True(Shown("Loading"));
        Assert.False(Shown("MenuList"));
        Assert.NotEqual("", TextOf("Loading/Tip"));
        Assert.Equal(1, Interface.LevelNumber);
        Run("wait 0.02");
        Assert.True(Shown("LEVELS/Level1"));
        // After the level loads, the menu is gone for good, not just hidden.
        Assert.Null(Find("MenuList"));
    }

    [Fact]
    public void GarageChoosesACar()
    {
        Start(() => PlayerPrefs.SetInt("Car3Blocked", 0));
        Run("click GarageButton", "click Car3/TAKE");
        // Car3 is saved as index 2, in the same zero-based numbering the level test uses.
        Assert.Equal(2, PlayerPrefs.GetInt("Car"));
        var takes = Enumerable.Range(1, 5).Select(c => Get<Button>("Car" + c + "/TAKE")).ToList();
        // Only the current car's TAKE button is disabled.
        Assert.Equal(new[] { false, false, true, false, false }, takes.Select(t => !t.interactable));
        Assert.Equal("Текущая", TextOf("Car3/TAKE/Caption"));
        Assert.Equal("Выбрать", TextOf("Car1/TAKE/Caption"));
        // The wheels are tinted the same color as the car's body image.
        Assert.Equal(Get<Image>("Car3/Image").color, Get<Image>("Car3/Image/Wheel1").color);
    }

    [Fact]
    public void GarageUpgradesUpToTheMaximum()
    {
        Start(() => { PlayerPrefs.SetInt("Coins", 1000); PlayerPrefs.SetString("Tuning0", "0f0f0f0f4f5"); });
        Run("click GarageButton", "click Car1/TUNE");
        Assert.True(Shown("Details"));
        // At motor level 0 an upgrade costs 650 and the bar shows 0.1; at level 1 it costs 1100
        // and shows 0.2.
        Assert.Equal("650", TextOf("Motor/Price"));
        Assert.Equal(0.1f, Get<Image>("Motor/Progress").fillAmount);
        // The tire's field is already at 5, the maximum, so it shows no price.
        Assert.Equal("Макс.", TextOf("tire/Price"));
        Run("click Motor/Upgrade");
        Assert.Equal("1f0f0f0f4f5", PlayerPrefs.GetString("Tuning0"));
        // 1000 - 650 = 350 coins are left after the first upgrade.
        Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("1100", TextOf("Motor/Price"));
        Assert.Equal(0.2f, Get<Image>("Motor/Progress").fillAmount);
        // Short of coins, and past level 5: nothing changes.
        Run("click Motor/Upgrade", "click tire/Upgrade");
        Assert.Equal("1f0f0f0f4f5", PlayerPrefs.GetString("Tuning0"));
        // 350 coins are short of 1100, and the tire is past level 5, so both clicks change
        // nothing.
        Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
        PlayerPrefs.SetInt("Coins", 5000);
        Run("click benzino/Upgrade");
        // Benzino goes from 4 to 5, the fifth field, and is then shown as maxed, with a full bar.
        Assert.Equal("1f0f0f0f5f5", PlayerPrefs.GetString("Tuning0"));
        Assert.Equal("Макс.", TextOf("benzino/Price"));
        Assert.Equal(1f, Get<Image>("benzino/Progress").fillAmount);
    }

    [Fact]
    public void LockedCarsOpenForDollarsOrRecords()
    {
        // A Level2 record of 367 unlocks Car2 and a Level5 record of 1001 unlocks Car5, with no
        // purchase.
        Start(() => { PlayerPrefs.SetInt("Dollars", 12); PlayerPrefs.SetInt("Level2Record", 367); PlayerPrefs.SetInt("Level5Record", 1001); });
        Run("click GarageButton");
        Assert.False(Shown("Car2/Lock"));
        Assert.True(Shown("Car2/TAKE"));
        Assert.False(Shown("Car5/Lock"));
        Assert.True(Shown("Car4/Lock"));
        Run("click Car4/Lock/Buy");
        Assert.True(Shown("Car4/Lock"));
        // Car4 stays locked, and the 12 dollars are kept.
        Assert.Equal(12, PlayerPrefs.GetInt("Dollars"));
        Run("click Car3/Lock/Buy");
        Assert.False(Shown("Car3/Lock"));
        Assert.True(Shown("Car3/TUNE"));
        // Car3 costs 10 of the 12 dollars and is saved as no longer blocked.
        Assert.Equal(2, PlayerPrefs.GetInt("Dollars"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car3Blocked"));
    }

    [Theory]
    [InlineData("uk-UA", "Мапи", "Поточна", "Відстань:")]
    [InlineData("en-US", "Maps", "Selected", "Distance:")]
    [InlineData("ja-JP", "Maps", "Selected", "Distance:")]
    [InlineData("fr-FR", "Un Cartes", "Choisi", "une distance:")]
    [InlineData("de-DE", "Karten", "es ist auserkoren", "Abstand:")]
    [InlineData("pt-BR", "Mapas", "Eleito", "Distância:")]
    [InlineData("ru-RU", "Карты", "Текущая", "Дистанция:")]
    public void MenuAndLevelSpeakTheSystemLanguage(string culture, string maps, string current, string distance)
    {
        // The culture is set before Start, so that both the menu and the level that follows pick
        // it up.
        Language(culture);
        Start(() => { });
        Run("click GarageButton");
        Assert.Equal(maps, TextOf("MapsButton/Caption"));
        Assert.Equal(current, TextOf("Car1/TAKE/Caption"));
        Run("click MapsButton", "click Map1");
        Assert.NotEqual("", TextOf("Loading/Tip"));
        Run("wait 0.02");
        Assert.Equal(distance, TextOf("DistanceLabel"));
    }

    [Fact]
    public void AnalyticsStartOnceAndLogTheMenu()
    {
        Start();
        string log = output.ToString();
        Assert.Contains("Flurry: session started", log);
        Assert.Contains("GoogleAnalytics: event \"Меню игры\" / \"Пользователь в меню\"", log);
        Assert.Contains("GoogleAnalytics: screen \"Пользователь вошёл в меню игры\"", log);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Host.Frame();
        // Reloading the menu must not add a second Flurry object.
        Assert.Single(Host.All(), o => o.name == "Flurry");
    }

    [Fact]
    public void ScrollBarsStayJustInsideTheEnds()
    {
        Start(() => { });
        Scrollbar bar = Get<Scrollbar>("Canvas/Panels/Maps/ScrollRect/Scrollbar");
        Run("wait 0.02");
        // After a frame, the bar is held at 0.01 instead of 0, and a value set to 1 comes back as
        // 0.99.
        Assert.Equal(0.01f, bar.value);
        bar.value = 1;
        Run("wait 0.02");
        Assert.Equal(0.99f, bar.value);
    }

    [Fact]
    public void DebugKeyDeletesAllPrefs()
    {
        Start(() => { });
        Run("key D");
        // The D key wipes every saved key, even the coins written on first start, and logs the
        // deletion.
        Assert.False(PlayerPrefs.HasKey("Coins"));
        Assert.Contains("deleted", output.ToString());
    }
}
