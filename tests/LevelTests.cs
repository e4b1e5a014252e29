/*
 * Each test starts a level through GameTest's Play, optionally setting PlayerPrefs in the lambda
 * first. It then steps the game with Run commands (press and release a pedal, key, click a path,
 * wait some seconds) or with Until, which keeps running until a condition holds or the given
 * seconds run out. It reads the scene through Find, Shown, TextOf and Get. The car is moved by
 * Physics2D.Step, where a motor sets the body's x velocity straight from its speed, so distances
 * and speeds repeat from run to run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// With no child the path ends at Level1, so the level's root transform comes back.
    /// </summary>
    static Transform Level1(string child = null) { return Find("LEVELS/Level1" + (child == null ? "" : "/" + child)).transform; }

    [Fact]
    public void MapStartShowsTheTutorialRecordAndChosenCar()
    {
        // The saved Car index is zero-based: 2 brings up CAR3 and hides CAR1.
        Play(2, () => { PlayerPrefs.SetInt("Car", 2); PlayerPrefs.SetInt("Level2Record", 100); });
        Assert.True(Shown("Tutorial"));
        Assert.Equal("100", TextOf("record"));
        // The record bar is filled to the record over 367: 100 / 367 ≈ 0.272, compared to three
        // decimals.
        Assert.Equal(100 / 367f, Get<Image>("RecordBar").fillAmount, 3);
        Assert.True(Shown("LEVELS/Level2") && Shown("CAR3"));
        Assert.False(Shown("LEVELS/Level1") || Shown("CAR1"));
        Assert.Contains("48: 16_32_46", output.ToString());
        Assert.Same(Find("CAR3/car").transform, Get<SmoothCamera>("Main Camera").target);
        Run("wait 8");
        // Find gives a plain null here, so Assert.Null works, unlike the destroyed references
        // checked with == null in later tests.
        Assert.Null(Find("Tutorial"));
        // Only the very first run shows it.
        Run("key Escape", "click PausePanel/Restart", "wait 0.02");
        Assert.False(Shown("Tutorial"));
    }

    [Fact]
    public void CoinsArePlantedInRowsAlongTheGround()
    {
        Play(1);
        Transform coins = Level1("Coins");
        Assert.Equal(48, coins.childCount);
        var spots = Enumerable.Range(0, 48).Select(i => coins.GetChild(i).position).ToList();
        // Distinct x values mean no two coins share a column; with spacing held between 1 and
        // 1.05, the 48 coins span roughly 47 to 49 units.
        Assert.Equal(48, spots.Select(p => p.x).Distinct().Count());
        Assert.InRange(spots[1].x - spots[0].x, 1f, 1.05f);
        Assert.All(spots, p => Assert.InRange(p.y, 0f, 0.4f));
    }

    [Fact]
    public void GroundMeshIsBuiltFromTheColliderOutline()
    {
        Play(1);
        Mesh mesh = Level1("Map/Ground").GetComponent<MeshFilter>().mesh;
        Vector2[] outline = Level1("Map/Ground").GetComponent<PolygonCollider2D>().points;
        // Vertices are the outline points in order, lifted to Vector3 with z = 0.
        Assert.Equal(outline.Select(p => (Vector3)p), mesh.vertices);
        // A polygon of n points triangulates into n - 2 triangles of three indices, e.g. 4 points
        // give 6 indices.
        Assert.Equal((outline.Length - 2) * 3, mesh.triangles.Length);
        Assert.Equal(outline.Length, mesh.uv.Length);

        // A collider of two paths: the mesh is the first path's.
        GameObject twoPaths = new GameObject("TwoPaths");
        PolygonCollider2D collider = twoPaths.AddComponent<PolygonCollider2D>();
        collider.points = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };
        collider.SetPath(1, new[] { new Vector2(2, 0), new Vector2(3, 0), new Vector2(3, 1) });
        twoPaths.AddComponent<MeshFilter>();
        twoPaths.AddComponent<MeshRenderer>();
        // No frame runs after this, so the mesh checked below must be built as soon as
        // ColliderToMesh is added.
        twoPaths.AddComponent<ColliderToMesh>();
        // The second path's three points are left out: 4 vertices and 6 indices are the square's
        // alone.
        Assert.Equal(4, twoPaths.GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.Equal(6, twoPaths.GetComponent<MeshFilter>().mesh.triangles.Length);
    }

    [Fact]
    public void PedalsDriveTheCarAndTheHudFollows()
    {
        Play(1, () => { });
        Run("press Gas", "wait 3");
        float x = Car.transform.position.x;
        // At a full 15.7 units per second, three seconds would reach 47; the 8 to 14 range shows
        // that the car is still gathering speed over that time.
        Assert.InRange(x, 8f, 14f);
        // With x = 10.4 the HUD reads "10/100", the progress bar is filled to 0.104, the record
        // reads "10" because the empty setup leaves no saved record, and the fuel reads "39",
        // since 50 - 10.4 = 39.6 truncates to 39.
        Assert.Equal((int)x + "/100", TextOf("distance"));
        Assert.Equal(x / 100, Get<Image>("ProgressBar").fillAmount, 3);
        Assert.Equal(((int)x).ToString(), TextOf("record"));
        Assert.Equal("1800", TextOf("speedometer1"));
        // 1800 degrees per second on a 0.5 wheel is 1800 × π/180 × 0.5 ≈ 15.7 units per second,
        // and the readout here is 157.
        Assert.Equal("157", TextOf("speedometer2"));
        Assert.InRange(int.Parse(TextOf("meanSpeed")), 60, 157);
        Assert.Equal(((int)(50 - x)).ToString(), TextOf("fuel"));
        Assert.True(Car.grounded);
        Transform camera = Find("Main Camera").transform;
        Assert.InRange(camera.position.x - x, -1f, 1f);
        // At a steady speed the camera keeps pace with the car.
        float cameraX = camera.position.x;
        Host.Frame();
        // A single Host.Frame: the camera's step must equal the car's, to three decimals.
        Assert.Equal(Car.transform.position.x - x, camera.position.x - cameraX, 3);
        // The background camera stays fixed while the main camera follows.
        Assert.Equal(new Vector3(0, 0.5f, 0), Find("BG Camera").transform.position);
        Run("release Gas", "press Brake", "wait 1.5");
        Assert.Equal(300, Car.frontWheel.motorSpeed);
        // Braking turns the motor to +300, so the body rolls backwards at 300 × π/180 × 0.5 ≈ 2.62
        // units per second; dividing the negated velocity back gives 300.
        Assert.Equal(300, -Car.transform.GetComponent<Rigidbody2D>().velocity.x / Mathf.Deg2Rad / 0.5f, 1);
    }

    [Fact]
    public void CoinsAreCountedAndFadeAway()
    {
        Play(1);
        GameObject first = Level1("Coins").GetChild(0).gameObject;
        Run("press Gas");
        // Until stops as soon as six coins are counted, with at most ten seconds of play.
        Until(() => Car.coinsInt == 6, 10);
        Assert.True(first.GetComponent<CoinsEffect>().isGot);
        Assert.True(first.GetComponent<SpriteRenderer>().color.a < 1);
        Run("wait 2");
        // A destroyed Unity object compares equal to null while the C# reference remains, so ==
        // null is used here instead of Assert.Null.
        Assert.True(first == null);
    }

    [Fact]
    public void FuelBurnsOnGasAndSpotsFillTheTank()
    {
        Play(1);
        Run("press Gas");
        Until(() => Car.transform.position.x > 45, 15);
        // Past x = 45 the tank holds more than 50, so at least one fuel spot has been picked up
        // along the way.
        Assert.InRange(Car.currentFuel, 50f, 70f);
        Until(() => TextOf("fuel") == "-", 3);
        // Once the fuel readout shows a dash, the tank must be full, to the nearest unit.
        Assert.Equal(Car.fuelSize, Car.currentFuel, 0);
        Run("wait 0.02");
        // One more frame, and every Benzino child has been removed.
        Assert.Equal(0, Level1("Benzino").childCount);
    }

    [Fact]
    public void PauseStopsTimeAndTheMenuCreditsTheCoins()
    {
        Play(1, () => { });
        Run("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("GamePanel"));
        // The debug line shows the background's z of 10 and the map's of 0, the same values the
        // background test below moves.
        Assert.Equal("BG: 10 Map: 0", TextOf("debugZ"));
        Run("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("GamePanel"));
        Run("press Gas");
        Until(() => Car.coinsInt == 6, 10);
        // Restart is reached from the pause panel, so the click on Pause comes first.
        Run("click Pause", "click PausePanel/Restart", "wait 0.02");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Car.coinsInt);
        // Restarting drops the run's six coins: the saved total stays at the starting 300.
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        Run("press Gas");
        Until(() => Car.coinsInt == 6, 10);
        Run("click Pause", "click PausePanel/Menu", "wait 0.02");
        // Leaving by Menu credits the run instead: 300 + 6 = 306.
        Assert.Equal(306, PlayerPrefs.GetInt("Coins"));
        Assert.True(Shown("MenuList"));
    }

    [Fact]
    public void WinStoresTheRecordStarsAndCoinsThenLoadsTheNextMap()
    {
        Play(1, () => { });
        Run("press Gas");
        Until(() => Shown("WinPanel"), 30);
        Assert.Equal(0, Time.timeScale);
        // A finished run saves the record at the full distance of 100 and three stars for the
        // level.
        Assert.Equal(100, PlayerPrefs.GetInt("Level1Record"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1"));
        // Lit stars have an alpha of 255, while unlit ones get 0.3, as the next test shows.
        Assert.All(Enumerable.Range(1, 3), s => Assert.Equal(255, Get<Image>("WinPanel/Star" + s).color.a));
        Assert.Equal("48", TextOf("WinPanel/Score"));
        // All 48 coins of the level are paid, along with the bonus shown on the panel.
        Assert.Equal(300 + 48 + int.Parse(TextOf("WinPanel/Bonus")), PlayerPrefs.GetInt("Coins"));
        // The bonus is the mean speed over 150 times the coins, truncated: a mean speed of 120
        // gives 120 / 150 × 48 = 38.4, so 38.
        Assert.Equal((int)(float.Parse(TextOf("meanSpeed")) / 150 * 48), int.Parse(TextOf("WinPanel/Bonus")));
        Assert.False(Shown("Gas"));
        Run("click Next", "wait 0.02");
        // Next moves to level 2 and restores normal time.
        Assert.Equal(2, Interface.LevelNumber);
        Assert.True(Shown("LEVELS/Level2"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WinStarsFollowTheCoinThresholdsAndNeverDrop()
    {
        Play(1, () => { PlayerPrefs.SetInt("Level1", 3); PlayerPrefs.SetInt("Level1Record", 100); });
        Run("press Gas");
        Until(() => Car.transform.position.x > 95, 30);
        // Coins are forced to 33 just before the finish so that the win is scored on that count.
        Car.coinsInt = 33;
        Until(() => Shown("WinPanel"), 2);
        // 33 coins light two stars, but the saved three stars are kept.
        Assert.Equal(new[] { 255f, 255f, 0.3f }, Enumerable.Range(1, 3).Select(s => Get<Image>("WinPanel/Star" + s).color.a));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void EmptyTankLosesAndEachContinueCostsTwiceTheLast()
    {
        // Level 6 is played with a single dollar, enough for exactly one continue.
        Play(6, () => PlayerPrefs.SetInt("Dollars", 1));
        Run("press Gas");
        Until(() => Shown("LosePanel"), 30);
        Assert.Equal(0, Time.timeScale);
        // A loss saves the distance reached, truncated, as the level's record.
        Assert.Equal((int)Car.transform.position.x, PlayerPrefs.GetInt("Level6Record"));
        Assert.Equal("1", TextOf("LosePanel/Continue/Price/Amount"));
        Assert.True(Get<Button>("LosePanel/Continue").interactable);
        Assert.Equal(300 + Car.coinsInt + int.Parse(TextOf("LosePanel/Bonus")), PlayerPrefs.GetInt("Coins"));
        int lossCoins = Car.coinsInt;
        // The car is tilted before the continue so that the test can see the rotation being reset.
        Car.transform.localRotation = new Quaternion(0, 0, 0.5f, 0.866f);
        Run("click LosePanel/Continue");
        Assert.Equal(0, PlayerPrefs.GetInt("Dollars"));
        // A continue refills three quarters of the tank and straightens the car.
        Assert.Equal(Car.fuelSize * 3 / 4, Car.currentFuel, 0);
        Assert.Equal(Quaternion.identity, Car.transform.localRotation);
        Assert.False(Shown("LosePanel"));
        Run("press Gas");
        Until(() => Shown("LosePanel"), 30);
        Assert.Equal("2", TextOf("LosePanel/Continue/Price/Amount"));
        // The second continue costs 2, twice the first; with no dollars left, the button is
        // disabled.
        Assert.False(Get<Button>("LosePanel/Continue").interactable);
        // The run's coins, those after the continue too, are credited once, with the last bonus.
        Assert.True(Car.coinsInt > lossCoins);
        // The saved total counts the coins of the whole run and the latest bonus once: the figure
        // is 300 plus these, not added on top of the first loss's credit.
        Assert.Equal(300 + Car.coinsInt + int.Parse(TextOf("LosePanel/Bonus")), PlayerPrefs.GetInt("Coins"));
        Run("click LosePanel/Restart", "wait 0.02");
        Assert.False(Shown("LosePanel"));
        Assert.Equal(1, Time.timeScale);
        // Restart puts the car back at the start of the map, within 0.1.
        Assert.Equal(0, Car.transform.position.x, 1);
    }

    [Fact]
    public void PlatformsTravelAndHoldAtEachEnd()
    {
        Play(1);
        Transform platform = Level1("Platform");
        // Target is expected to sit directly under the level's root.
        Assert.Equal(Level1(), Level1("Target").parent);
        Run("wait 1");
        Assert.Equal(3, platform.localPosition.y, 1);
        Run("wait 2");
        float low = platform.localPosition.y;
        // The platform moves from y = 3 at one second down to y = 2 at three seconds.
        Assert.Equal(2, low, 1);
        Run("wait 1.5");
        // For the next 1.5 seconds it holds exactly still at the low end.
        Assert.Equal(low, platform.localPosition.y);
        Run("wait 2");
        // It is then moving up again, somewhere between 2.5 and 4.1.
        Assert.InRange(platform.localPosition.y, 2.5f, 4.1f);
        // Left ends up with no parent, and Right sits at a fixed world point.
        Assert.Null(Find("Left").transform.parent);
        Assert.Equal(new Vector3(42, 4, 0), Find("Right").transform.position);
    }

    [Fact]
    public void TrafficLightRunsItsNineSecondCycle()
    {
        Play(1);
        TrafficLight light = Get<TrafficLight>("TrafficLight");
        Color[] lamps() { return new[] { "Red", "Yellow", "Green" }.Select(l => Get<SpriteRenderer>("TrafficLight/" + l).color).ToArray(); }
        Assert.Equal(new[] { Color.red, Color.black, Color.black }, lamps());
        Assert.False(light.isCanToGo);
        // Red alone, then red with yellow by 3.2 s, green by 4.7 s, yellow alone by 7.7 s and red
        // again by 9.2 s: about 3 + 1.5 + 3 + 1.5 = 9 seconds.
        Run("wait 3.2");
        Assert.Equal(new[] { Color.red, Color.yellow, Color.black }, lamps());
        Run("wait 1.5");
        Assert.Equal(new[] { Color.black, Color.black, Color.green }, lamps());
        // isCanToGo is true only while the green lamp is lit.
        Assert.True(light.isCanToGo);
        Run("wait 3");
        Assert.Equal(new[] { Color.black, Color.yellow, Color.black }, lamps());
        Run("wait 1.5");
        Assert.Equal(new[] { Color.red, Color.black, Color.black }, lamps());
        Assert.False(light.isCanToGo);
    }

    [Fact]
    public void StoneTrapRespawns()
    {
        Play(1);
        Run("wait 8.1");
        var stones = Enumerable.Range(0, Level1().childCount).Select(i => Level1().GetChild(i)).Where(t => t.name.StartsWith("Stone")).ToList();
        Assert.Equal(2, stones.Count);
        // At 8.1 seconds a second stone exists at exactly the first one's position.
        Assert.Equal(stones[0].position, stones[1].position);
        Run("wait 2.2");
        // 2.2 seconds later the older stone has been destroyed and the new one remains.
        Assert.True(stones[0] == null);
        Assert.False(stones[1] == null);
    }

    [Fact]
    public void BridgeRisesToAnEvenMiddle()
    {
        Play(1);
        Transform bridge = Level1("Bridge");
        var heights = Enumerable.Range(0, 6).Select(i => bridge.GetChild(i).localPosition.y).ToArray();
        // Heights are taken relative to the first plank: each plank rises 0.02 up to the two
        // middle ones, then falls back by the same steps.
        Assert.Equal(new[] { 0, .02f, .04f, .04f, .02f, 0 }, heights.Select(h => h - heights[0]), new ToleranceComparer());
        // Six planks, five gaps of 0.176 each.
        Assert.Equal(0.176f * 5, bridge.GetChild(5).localPosition.x - bridge.GetChild(0).localPosition.x, 3);
    }

    [Fact]
    public void BackgroundDebugButtonsMoveAndReorderTheBackground()
    {
        Play(1);
        Transform bg = Level1("BG");
        Run("click Pause", "click AddZ");
        // Each AddZ or SubZ click moves the background by 5 from its starting z of 10.
        Assert.Equal(15, bg.localPosition.z);
        Run("click SubZ");
        Assert.Equal(10, bg.localPosition.z);
        Run("click AddO");
        // AddO and SubO step the sorting order by 5 from 0.
        Assert.Equal(5, bg.GetComponent<SpriteRenderer>().sortingOrder);
        Run("click SubO");
        Assert.Equal(0, bg.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void TriangulatorHandlesEitherOrientation()
    {
        Vector2[] square = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };
        Assert.Equal(6, new Triangulator(square).Triangulate().Length);
        // Reversing the square's winding must still give two triangles.
        Assert.Equal(6, new Triangulator(square.Reverse().ToArray()).Triangulate().Length);
        // Two points can form no triangle, so the result is empty.
        Assert.Empty(new Triangulator(square.Take(2).ToArray()).Triangulate());
    }

    class ToleranceComparer : System.Collections.Generic.IEqualityComparer<float>
    {
        /// <summary>
        /// Floats within 1e-4 count as equal, which absorbs rounding in the plank heights.
        /// </summary>
        public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-4f; }
        /// <summary>
        /// Every float hashes alike, so equality is left entirely to Equals and stays consistent
        /// with the tolerance.
        /// </summary>
        public int GetHashCode(float f) { return 0; }
    }
}
