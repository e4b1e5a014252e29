// The two scenes the scripts expect, built in code in place of Unity's scene files: every object,
// child order, name and tag the scripts look up, with the components and fields they read and each
// button's handler. Art is a blank placeholder (plain colours).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the menu and level scenes as object trees for Host. Register hands the two builder
/// methods to Host.AddScene, and each builder creates its objects through the small helpers below,
/// which parent, name and equip them. Button handlers are lambdas that capture locals such as menu,
/// tuning, hud and smooth while those are still null. The lambdas read them only when clicked, so
/// the scripts can be attached at the end, once every object they are wired to exists.
/// </summary>
public static class Scenes
{
    /// <summary>Track lengths (Finish x less the car's start x 0) of maps 1 to 6.</summary>
    public static readonly float[] Lengths = { 100, 367, 150, 273, 1001, 400 };
    /// <summary>
    /// Fuel can x positions per map, indexed like Lengths (map n at n - 1). Map 5 gets nine cans at
    /// 100, 200 … 900 from Enumerable.Range(1, 9). Every position lies short of its map's finish,
    /// for example 300 against 367 on map 2.
    /// </summary>
    static readonly float[][] FuelSpots =
    {
        new float[] { 50 }, new float[] { 100, 200, 300 }, new float[] { 75 }, new float[] { 90, 180 },
        Enumerable.Range(1, 9).Select(i => i * 100f).ToArray(), new float[] { 350 },
    };

    /// <summary>
    /// Scenes are indexed in registration order, so Menu is build index 0 and Level index 1.
    /// Host.AddScene skips a name it already has, so a second Register call adds nothing.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Menu", Menu);
        Host.AddScene("Level", Level);
    }

    /// <summary>
    /// Attaches with worldPositionStays false, so a local position set afterwards is relative to
    /// the parent. Deactivation comes after parenting, and an object left active under an inactive
    /// parent is still inactive in the hierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static Text Label(GameObject parent, string name, string text)
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Picture(GameObject parent, string name, Color color)
    {
        Image i = Make(name, parent).AddComponent<Image>();
        i.color = color;
        return i;
    }

    // A button; its caption, when it has one, is child 0.
    static Button Tap(GameObject parent, string name, string caption, params UnityAction[] calls)
    {
        Button b = Make(name, parent).AddComponent<Button>();
        // The caption is the first child created, which the GetComponentInChildren extension at
        // the end of this class relies on. For a captionless button, child 0 is whatever the
        // caller adds first.
        if (caption != null) Label(b.gameObject, "Caption", caption);
        // Listeners run in the order given, so a button given two calls (the bonus videos) runs
        // RewardsVideoPlay before LookAdvert.
        foreach (UnityAction call in calls) b.onClick.AddListener(call);
        return b;
    }

    // A scroll view: child 0 the content, child 1 the scroll bar.
    static GameObject Scroll(GameObject parent, string name)
    {
        GameObject view = Make(name, parent);
        ScrollRect rect = view.AddComponent<ScrollRect>();
        // Content is created before the scroll bar so it is child 0 and the bar child 1. Callers
        // receive the content object, not the view, and add their entries to it.
        GameObject content = Make("Content", view);
        rect.horizontalScrollbar = Make("Scrollbar", view).AddComponent<Scrollbar>();
        view.AddComponent<ScrollFixer>();
        return content;
    }

    static void Box(GameObject go, float halfWidth, float halfHeight, bool trigger)
    {
        // Four corners listed counter-clockwise around the object's origin, so the box is 2 ×
        // halfWidth by 2 × halfHeight. For example, the finish line's Box(0.25, 2.5) is 0.5 wide
        // and 5 tall.
        PolygonCollider2D c = go.AddComponent<PolygonCollider2D>();
        c.points = new[] { new Vector2(-halfWidth, -halfHeight), new Vector2(halfWidth, -halfHeight), new Vector2(halfWidth, halfHeight), new Vector2(-halfWidth, halfHeight) };
        c.isTrigger = trigger;
    }

    static void Menu()
    {
        // Both start null and are captured by the button lambdas built below. Each lambda reads
        // the variable when clicked, by which time tuning (set after the garage cars) and menu
        // (set on MenuManager at the end) hold the components.
        MenuScript menu = null;
        Tuning tuning = null;
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // Unlike the level camera's audio source, this one is started as soon as it is built.
        camera.AddComponent<AudioSource>().Play();

        GameObject canvas = Make("Canvas");
        canvas.AddComponent<LanguageMenu>();
        // 0: the balances and the sound button
        GameObject top = Make("TopBar", canvas);
        Text coins = Label(top, "CoinsText", "0");
        Text dollars = Label(top, "DollarsText", "0");
        Button sound = Tap(top, "SoundButton", null, () => menu.SetSound());
        // This Image, on the same object as the sound Button, is what MenuScript receives as
        // SoundButton.
        Image soundImage = sound.gameObject.AddComponent<Image>();
        // 1: the main menu, its five buttons at child 2
        GameObject main = Make("Menu", canvas);
        Label(main, "Title", "Гонки по холмам");
        Label(main, "Subtitle", "Собирай монеты, следи за бензином");
        GameObject list = Make("MenuList", main);
        string[] names = { "MapsButton", "GarageButton", "ShopButton", "BonusButton", "ExitButton" };
        string[] captions = { "Карты", "Гараж", "Магазин", "Бонусы", "Выход" };
        for (int i = 0; i < 5; i++)
        {
            // A copy per iteration. The for variable i is shared by all iterations, so lambdas
            // capturing it directly would all see 5 once the loop ends.
            int item = i;
            Tap(list, names[i], captions[i], () => menu.OnClickMenuButton(item));
        }
        // 2: the panels
        GameObject panels = Make("Panels", canvas);

        GameObject maps = Make("Maps", panels);
        Label(maps, "Title", "Выберите карту");
        GameObject cards = Scroll(maps, "ScrollRect");
        string[] titles = { "Горы 1", "Лесная местность", "Город", "Зима", "Горы 2", "Вулкан" };
        for (int n = 1; n <= 6; n++)
        {
            // level and stars are declared inside the loop body, so each card's lambdas capture
            // their own copies. stars is still null when the Open lambda is made and is filled in
            // after the card's children.
            int level = n;
            GameObject card = Make("Map" + n, cards);
            StarsDisplay stars = null;
            card.AddComponent<Button>().onClick.AddListener(() => menu.levelBttns(level));
            Label(card, "title", titles[n - 1]);
            for (int s = 1; s <= 3; s++) Picture(card, "Star" + s, new Color(1, 1, 1, 0.3f));
            if (n > 1)
            {
                // The unlock price grows by 500 per map: map 2 costs 5000 and map 6 costs 7000.
                // The text names the previous map, titles[n - 2], as the other way to open it.
                string price = (4000 + 500 * n).ToString();
                Text howToOpen = Label(card, "howToOpen", price + " монет или пройти карту\"" + titles[n - 2] + "\"");
                Label(howToOpen.gameObject, "Price", price);
                Tap(howToOpen.gameObject, "Open", "Открыть", () => stars.OpenPerCoins());
            }
            // Added after the optional howToOpen, so record is child 5 on maps 2 to 6 but child 4
            // on map 1.
            Label(card, "record", "Рекорд: ");
            // StarsDisplay is added after the card's children exist. levelChanger is the map
            // number 1 to 6, not the zero-based loop index.
            stars = card.AddComponent<StarsDisplay>();
            stars.levelChanger = n;
        }

        // The garage and its Details sub-panel start inactive, as do Shop, BonusPanel and Reward.
        // Only Maps is built active among the panels.
        GameObject garage = Make("Garage", panels, false);
        GameObject details = Make("Details", garage, false);
        GameObject parts = Make("Parts", details);
        // Part order 0 to 5 matches the order CarScript.Start reads a car's tuning string (motor,
        // transmission, brake, nitro, benzino, tire). The index passed to TuningCar is that
        // position.
        string[] partNames = { "Motor", "transmission", "brake", "nitro", "benzino", "tire" };
        string[] partCaptions = { "Двигатель", "Трансмиссия", "Тормоза", "Нитро", "Бензобак", "Шины" };
        for (int p = 0; p < 6; p++)
        {
            int part = p;
            GameObject entry = Make(partNames[p], parts);
            Picture(entry, "Progress", Color.green).fillAmount = 0.1f;
            Label(entry, "Price", "0");
            Label(entry, "Label", partCaptions[p]);
            Tap(entry, "Upgrade", "+", () => tuning.TuningCar(part));
        }
        // Back sends menu button index 1, the same index the Garage button at names[1] sends.
        Tap(details, "Back", "Назад", () => menu.OnClickMenuButton(1));
        GameObject cars = Scroll(garage, "ScollRectCars");
        Color[] carColors = { Color.red, new Color(0, 0, 1), Color.green, Color.yellow, Color.black };
        int[] carPrices = { 0, 0, 10, 15, 25 };
        // Car 1 (c = 0) is the only unlocked one: it keeps TAKE and TUNE visible and gets no lock.
        // Cars 2 to 5 hide both buttons and get a Lock child with a BlockedCar whose carNumber is
        // c - 1, so car 2 has 0 and car 5 has 3.
        for (int c = 0; c < 5; c++)
        {
            int car = c;
            GameObject entry = Make("Car" + (c + 1), cars);
            Image image = Picture(entry, "Image", carColors[c]);
            for (int w = 1; w <= 2; w++) Picture(image.gameObject, "Wheel" + w, Color.white).gameObject.AddComponent<WheelsMenu>().carImg = image;
            Button take = Tap(entry, "TAKE", c == 0 ? "Выбрано" : "Выбрать", () => tuning.ChangeCar(car));
            Button tune = Tap(entry, "TUNE", "Тюнинг", () => tuning.OpenTuningPanel(car));
            if (c == 0) continue;
            take.gameObject.SetActive(false);
            tune.gameObject.SetActive(false);
            GameObject locked = Make("Lock", entry);
            BlockedCar blocked = entry.AddComponent<BlockedCar>();
            blocked.carNumber = c - 1;
            // Indexed by c. Slots 0 and 1 stay null because car 1 has no lock and car 2 gets only
            // a condition label. The method groups bind to this entry's BlockedCar now.
            UnityAction[] buy = { null, null, blocked.BuyCar3, blocked.BuyCar4, blocked.BuyCar5 };
            if (c == 1) Label(locked, "Condition", "Пройдите карту \"Лесная местность\"");
            else Tap(locked, "Buy", carPrices[c].ToString(), buy[c]);
            // Cars 4 and 5 add a second condition after their Buy button, naming titles[3] and
            // titles[4]. Going by carPrices, car 3 costs 10, car 4 costs 15 and car 5 costs 25.
            if (c >= 3) Label(locked, "Condition", "Пройдите карту \"" + titles[c == 3 ? 3 : 4] + "\" или");
        }
        // Assigned only now, after every TAKE, TUNE and Upgrade lambda that reads it has been
        // created.
        tuning = garage.AddComponent<Tuning>();
        tuning.buySound = new AudioClip();

        GameObject shop = Make("Shop", panels, false);
        Label(shop, "Title", "Магазин");
        GameObject shopContent = Scroll(shop, "ScrollRect");
        Label(shopContent, "Info", "Меняй доллары на монеты");
        GameObject packs = Make("Packs", shopContent);
        // Rows are packs 1 to 5. Column 0 goes to the Coins amount and column 1 to the Dollars
        // amount, so pack 3 shows 6000 and 4.
        int[,] packValues = { { 1000, 1 }, { 2500, 2 }, { 6000, 4 }, { 16000, 10 }, { 35000, 20 } };
        for (int i = 0; i < 5; i++)
        {
            int order = i;
            Button pack = Tap(packs, "Pack" + (i + 1), null, () => menu.TryToBuyCoins(order));
            Label(Make("Coins", pack.gameObject), "Amount", packValues[i, 0].ToString());
            Label(Make("Dollars", pack.gameObject), "Amount", packValues[i, 1].ToString());
        }
        // No calls are passed, so this button gets no listener.
        Tap(packs, "NoAds", "Убрать \n рекламу");

        GameObject bonus = Make("BonusPanel", panels, false);
        Label(bonus, "Info", "Смотри видео каждый день для получения бонусов. \nЧтобы посмотреть заблокированное видео, посмотри сначала другие.");
        GameObject videos = Scroll(bonus, "ScollRect");
        for (int v = 0; v < 4; v++)
        {
            // Maps the entry to the index RewardsVideoPlay receives. The first entry, VideoDollar,
            // gets 3, and Video1 to Video3 get 0 to 2.
            int video = v == 0 ? 3 : v - 1;
            Button entry = Tap(videos, v == 0 ? "VideoDollar" : "Video" + v, null, () => menu.RewardsVideoPlay(video), () => menu.LookAdvert());
            Picture(entry.gameObject, "Icon", Color.white);
            Label(entry.gameObject, "Reward", "Награда: ");
            Label(entry.gameObject, "Amount", v == 0 ? "1 $" : "200");
            // Only the dollar video starts disabled, with its LOCKED label added after Amount.
            if (v == 0)
            {
                entry.interactable = false;
                Label(entry.gameObject, "LOCKED", "Посмотри сначала другие видео");
            }
        }

        GameObject reward = Make("Reward", panels, false);
        Label(reward, "Info", "Заходи каждый день и получай бонусы!");
        GameObject days = Make("Days", reward);
        // One amount per day, for Day1 to Day5 in that order.
        string[] amounts = { "100", "1", "300", "500", "3" };
        for (int d = 0; d < 5; d++)
        {
            Image day = Picture(days, "Day" + (d + 1), Color.yellow);
            Label(day.gameObject, "Title", "День " + (d + 1));
            Label(day.gameObject, "Amount", amounts[d]);
        }
        Tap(reward, "OK", "OK", () => menu.RewardOk());
        // 3: the loading message
        Text loading = Label(canvas, "Loading", "Загрузка...");
        loading.gameObject.SetActive(false);
        // The tip label is a child of the loading message, so it shows and hides with it. Tips
        // receives that Text directly.
        loading.gameObject.AddComponent<Tips>().CurrentTipText = Label(loading.gameObject, "Tip", "");

        GameObject manager = Make("MenuManager");
        menu = manager.AddComponent<MenuScript>();
        // MenuList is the object holding the five menu buttons. levelChanger receives the Maps
        // panel itself.
        menu.MenuList = list;
        menu.Panels = panels;
        menu.levelChanger = maps;
        menu.TuningPanel = garage;
        menu.RewardPanel = reward;
        menu.ShopPanel = shop;
        menu.BonusPanel = bonus;
        menu.LoadingMessage = loading.gameObject;
        menu.coinText = coins;
        menu.dollarsCount = dollars;
        menu.SoundButton = soundImage;
        menu.buySound = new AudioClip();
        manager.AddComponent<FA>();
        manager.AddComponent<GASendHit>();
        // GoogleAnalytics sits on its own root object, apart from MenuManager's FA and GASendHit.
        Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
    }

    static Vector2[] Outline(float length)
    {
        // 98 points along the ground up to 10 before the finish, then the two bottom corners.
        var points = new List<Vector2>();
        for (int i = 0; i < 98; i++)
        {
            // x steps by length / 97 from -10, so point 97 lands at length - 10. For map 1 (length
            // 100) the step is about 1.03 and the last point is x = 90. A height of 0.2 ×
            // sin(0.3x) keeps the ground within ±0.2.
            float x = -10 + i * length / 97;
            points.Add(new Vector2(x, 0.2f * (float)Math.Sin(x * 0.3f)));
        }
        // The polygon closes 30 past the last ground point and 5 below zero, so map 1 ends with
        // corners (120, -5) and (-10, -5).
        points.Add(new Vector2(length + 20, -5));
        points.Add(new Vector2(-10, -5));
        return points.ToArray();
    }

    /// <summary>
    /// Every level gets the same five traps at fixed local x between 20 and 45, all within even map
    /// 1's 100-long track.
    /// </summary>
    static void Traps(GameObject level)
    {
        GameObject platform = Make("Platform", level);
        platform.transform.localPosition = new Vector3(30, 4);
        // Target sits 2 below the platform, and Left and Right sit 2 to either side of the
        // horizontal platform. Each trap script is added only after these children exist.
        Make("Target", platform).transform.localPosition = new Vector3(0, -2);
        platform.AddComponent<Platform>();

        GameObject horizontal = Make("PlatformHorizontal", level);
        horizontal.transform.localPosition = new Vector3(40, 4);
        Make("Body", horizontal);
        Make("Left", horizontal).transform.localPosition = new Vector3(-2, 0);
        Make("Right", horizontal).transform.localPosition = new Vector3(2, 0);
        horizontal.AddComponent<PlatformHorizontal>();

        GameObject light = Make("TrafficLight", level);
        light.transform.localPosition = new Vector3(20, 3);
        foreach (string lamp in new[] { "Red", "Yellow", "Green" }) Make(lamp, light).AddComponent<SpriteRenderer>();
        light.AddComponent<TrafficLight>();

        GameObject stone = Make("Stone", level);
        stone.transform.localPosition = new Vector3(45, 6);
        stone.AddComponent<SpriteRenderer>();
        stone.AddComponent<StoneTrap>();

        GameObject bridge = Make("Bridge", level);
        bridge.transform.localPosition = new Vector3(25, 2);
        Make("Piece", bridge).AddComponent<SpriteRenderer>();
        bridgeTime arch = bridge.AddComponent<bridgeTime>();
        arch.UpperBridge = true;
        arch.countImpair = 5;
    }

    static void Level()
    {
        // All six levels are built inactive under LEVELS, which carries the CoinGenerator. The
        // coin template sits under an inactive Prefabs object, so it neither shows nor collides
        // itself.
        GameObject levels = Make("LEVELS");
        CoinGenerator generator = levels.AddComponent<CoinGenerator>();
        for (int n = 0; n < 6; n++)
        {
            GameObject level = Make("Level" + (n + 1), levels, false);
            // Ground's parent is named Map, the name CarScript's collision handlers check to set
            // grounded.
            GameObject ground = Make("Ground", Make("Map", level));
            ground.AddComponent<PolygonCollider2D>().points = Outline(Lengths[n]);
            ground.AddComponent<MeshFilter>();
            ground.AddComponent<MeshRenderer>();
            // ColliderToMesh is added after the collider, MeshFilter and MeshRenderer on the same
            // object.
            ground.AddComponent<ColliderToMesh>();
            GameObject bg = Make("BG", level);
            // At z 10 the background lies farther from the camera at z -10 than the track at z 0.
            bg.transform.localPosition = new Vector3(0, 0, 10);
            bg.AddComponent<SpriteRenderer>();
            Make("Coins", level);
            // Cans are children of Benzino because CarScript refuels when a trigger's parent has
            // that name. Each can is a 0.8-square trigger 0.7 above the ground line.
            GameObject fuel = Make("Benzino", level);
            foreach (float x in FuelSpots[n])
            {
                GameObject spot = Make("Fuel", fuel);
                spot.transform.localPosition = new Vector3(x, 0.7f);
                spot.AddComponent<SpriteRenderer>().color = Color.red;
                Box(spot, 0.4f, 0.4f, true);
            }
            // Named Finish, as CarScript's trigger check expects. It stands at x = Lengths[n], 10
            // past the last ground point.
            GameObject finish = Make("Finish", level);
            finish.transform.localPosition = new Vector3(Lengths[n], 1);
            Box(finish, 0.25f, 2.5f, true);
            Traps(level);
        }
        GameObject coin = Make("Coin", Make("Prefabs", levels, false));
        // The tag coins is what CarScript counts on contact.
        coin.tag = "coins";
        coin.AddComponent<SpriteRenderer>().color = Color.yellow;
        Box(coin, 0.25f, 0.25f, true);
        coin.AddComponent<CoinsEffect>();
        generator.coinPrefab = coin;

        // The HUD and its panels.
        GameObject canvas = Make("Canvas");
        GameObject ui = Make("Interface", canvas);
        GameObject game = Make("GamePanel", ui);
        GameObject progress = Make("MapProgress", game);
        Picture(progress, "Back", Color.black);
        Image recordBar = Picture(progress, "RecordBar", new Color(0, 0, 1));
        Image progressBar = Picture(progress, "ProgressBar", Color.green);
        Text recordLabel = Label(game, "RecordLabel", "Рекорд:");
        Label(game, "record", "0");
        Text distanceLabel = Label(game, "DistanceLabel", "Дистанция:");
        Text distance = Label(game, "distance", "0/0");
        Text speedLabel = Label(game, "SpeedLabel", "Скорость:");
        Text roadSpeed = Label(game, "speedometer2", "0");
        Text motorLabel = Label(game, "MotorLabel", "Об/с");
        Text motorSpeed = Label(game, "speedometer1", "0");
        Text meanLabel = Label(game, "MeanSpeedLabel", "Средняя скорость");
        Text meanSpeed = Label(game, "meanSpeed", "0");
        Text fuelText = Label(game, "fuel", "0");
        // Gas and Brake are the two CarControl pedals. Every car receives them in that order, so
        // ControlCar[0] is gas and ControlCar[1] is brake, as CarScript reads them.
        CarControl gas = Make("Gas", game).AddComponent<CarControl>();
        CarControl brake = Make("Brake", game).AddComponent<CarControl>();
        // hud and smooth stay null until the Main Camera is built below. The pause, win and lose
        // lambdas read them at click time.
        Interface hud = null;
        SmoothCamera smooth = null;
        Tap(game, "Pause", "II", () => hud.pauseOn());

        GameObject tutorial = Label(ui, "Tutorial", "Жми газ, чтобы ехать, и тормоз, чтобы остановиться").gameObject;
        tutorial.SetActive(false);

        GameObject pause = Make("PausePanel", ui, false);
        // This no-argument GetComponentInChildren binds to the extension at the end of this class
        // and returns the caption Text at child 0.
        Text pauseContinue = Tap(pause, "Continue", "Продолжить", () => hud._continue()).GetComponentInChildren();
        Text pauseRestart = Tap(pause, "Restart", "Заново", () => hud.RestartTheLevel()).GetComponentInChildren();
        Text pauseMenu = Tap(pause, "Menu", "Меню", () => hud.gotomenu()).GetComponentInChildren();
        Text debugZ = Label(pause, "debugZ", "");
        Tap(pause, "AddZ", "Z+", () => smooth.AddZ());
        Tap(pause, "SubZ", "Z-", () => smooth.SubZ());
        Tap(pause, "AddO", "O+", () => smooth.AddO());
        Tap(pause, "SubO", "O-", () => smooth.SubO());

        GameObject win = Make("WinPanel", ui, false);
        Text winTitle = Label(win, "Title", "Ты победил!");
        // Three dim stars (alpha 0.3), later handed to the HUD as stars.
        Image[] stars = Enumerable.Range(1, 3).Select(s => Picture(win, "Star" + s, new Color(1, 1, 1, 0.3f))).ToArray();
        Text winCoins = Label(win, "CoinsLabel", "Монеты");
        Label(win, "Score", "0");
        Text winBonus = Label(win, "BonusLabel", "Бонус");
        Label(win, "Bonus", "0");
        Text winNext = Tap(win, "Next", "Далее", () => hud.NextLevel()).GetComponentInChildren();
        Text winMenu = Tap(win, "Menu", "Меню", () => hud.Menu()).GetComponentInChildren();

        GameObject lose = Make("LosePanel", ui, false);
        Text loseTitle = Label(lose, "Title", "Ты проиграл!");
        // The button is kept so its caption can be read for LoseContinue. Price is added after the
        // caption, which stays at child 0.
        Button cont = Tap(lose, "Continue", "Продолжить", () => hud.ContinueTheGame());
        Label(Make("Price", cont.gameObject), "Amount", "1");
        Text loseCoins = Label(lose, "CoinsLabel", "Монеты");
        Label(lose, "Score", "0");
        Text loseBonus = Label(lose, "BonusLabel", "Бонус");
        Label(lose, "Bonus", "0");
        Text loseRestart = Tap(lose, "Restart", "Заново", () => hud.RestartTheLevel()).GetComponentInChildren();
        Text loseMenu = Tap(lose, "Menu", "Меню", () => hud.Menu()).GetComponentInChildren();

        LanguageLevel language = canvas.AddComponent<LanguageLevel>();
        language.Distance = distanceLabel; language.Record = recordLabel; language.Speed = speedLabel;
        language.meanSpeed = meanLabel; language.motorRoll = motorLabel;
        language.PauseContinue = pauseContinue; language.PauseRestart = pauseRestart; language.PauseExitToMenu = pauseMenu;
        language.WinTitle = winTitle; language.WinContinue = winNext; language.WinMenu = winMenu;
        language.WinCoins = winCoins; language.WinBonus = winBonus;
        language.LoseTitle = loseTitle; language.LoseContinue = cont.GetComponentInChildren();
        language.LoseRestart = loseRestart; language.LoseMenu = loseMenu; language.LoseCoins = loseCoins; language.LoseBonus = loseBonus;

        // The five cars: the root tagged "CAR", child 0 the body "car".
        var carRoots = new GameObject[5];
        for (int c = 0; c < 5; c++)
        {
            // Each car model is its own inactive root tagged CAR. All five share the win panel and
            // the pedals.
            GameObject root = carRoots[c] = Make("CAR" + (c + 1), null, false);
            root.tag = "CAR";
            GameObject body = Make("car", root);
            body.transform.localPosition = new Vector3(0, 0.5f);
            body.AddComponent<SpriteRenderer>();
            body.AddComponent<Rigidbody2D>();
            // A solid 2 by 1 box rather than a trigger, so the body collides with the ground.
            Box(body, 1, 0.5f, false);
            // Two joints are needed: CarScript.Start collects them with GetComponents and drives
            // indexes 0 and 1 with its front and back motors.
            body.AddComponent<WheelJoint2D>();
            body.AddComponent<WheelJoint2D>();
            CarScript car = body.AddComponent<CarScript>();
            car.FinishPanel = win;
            car.ControlCar = new[] { gas, brake };
        }

        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        // At z -10 the camera stays in front of the z 0 track and the z 10 backgrounds.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        hud = camera.AddComponent<Interface>();
        hud.tutorial = tutorial;
        hud.Cars = carRoots;
        hud.speedometer1 = motorSpeed;
        hud.speedometer2 = roadSpeed;
        hud.distance = distance;
        hud.debugZ = debugZ;
        hud.cSpeedText = meanSpeed;
        hud.fuelText = fuelText;
        hud.stars = stars;
        hud.pp = pause;
        hud.LosePanel = lose;
        hud.GamePanel = game;
        hud.WinPanel = win;
        smooth = camera.AddComponent<SmoothCamera>();

        GameObject background = Make("BG Camera");
        background.AddComponent<Camera>();
        background.AddComponent<BGCamera>();
    }

    /// <summary>
    /// Reads only the first child, which for a button built by Tap with a caption is that caption.
    /// </summary>
    static Text GetComponentInChildren(this Button button)
    {
        return button.transform.GetChild(0).GetComponent<Text>();
    }
}
