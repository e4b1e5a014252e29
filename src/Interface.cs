/*
 * Runs the in-level HUD and the end-of-run flow for a driving level. Start reads saved keys from
 * PlayerPrefs, activates the chosen car and the level's object under "LEVELS", finds the finish
 * and fuel spots, and starts a repeating mean-speed sampler. Each frame, Update derives distance,
 * progress, fuel distance and both speedometer texts from car positions and physics, and handles
 * Escape for pause. Win and Lose freeze time, then score stars or offer a paid continue. They
 * credit coins once per run through the coinsAdded flag, which ContinueTheGame clears after taking
 * the loss's credit back. LevelNumber is static, so it can be set before the scene loads and
 * survives reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Interface : MonoBehaviour
{
    public GameObject tutorial;
    CarScript cs;
    SmoothCamera sc;
    public GameObject[] Cars;
    public GameObject currentCar;
    public Text coinsCount;
    public Text bonusCount;
    public Text speedometer1;
    public Text speedometer2;
    public Text distance;
    public Text Record;
    public Text debugZ;
    public Text cSpeedText;
    public Text fuelText;
    int coinsCountOnLevel;


    /// <summary>
    /// Coin thresholds for one, two and three stars, filled by LoadLevel from the count of
    /// "coins"-tagged objects.
    /// </summary>
    int[] levelTask = new int[3];

    Rigidbody2D speedOfCar;
    /// <summary>
    /// Static so SetLevel and NextLevel can choose the level before the scene reloads; it is
    /// 1-based, since LoadLevel subtracts one to pick a child of "LEVELS".
    /// </summary>
    public static int LevelNumber;
    public Image[] stars;
    int currentCarId;
    bool isPaused = false;

    public GameObject pp;
    public GameObject LosePanel;
    public GameObject GamePanel;
    public GameObject WinPanel;
    /// <summary>
    /// Keeps gotomenu, Win and Lose from adding the run's coins to PlayerPrefs "Coins" more than
    /// once; ContinueTheGame resets it.
    /// </summary>
    bool coinsAdded = false;

    WheelJoint2D CarsTire;
    GameObject FinishSpot;
    /// <summary>
    /// Recomputed every frame as the x gap from car body to finish; it goes negative once the car
    /// is past the finish.
    /// </summary>
    float finishOffset;
    /// <summary>
    /// Fixed in Start as the x distance from the car's start to the finish.
    /// </summary>
    float mapsLength;
    float record;
    float currentDistance;
    bool isRecord;
    /// <summary>
    /// Price in "Dollars" of the next continue; it doubles after each use, so 1, 2, 4, and so on.
    /// </summary>
    int continueCost = 1;

    GameObject[] FuelOnMap;
    /// <summary>
    /// Index of the next fuel spot not yet reached; it equals FuelOnMap.Length once all spots are
    /// passed.
    /// </summary>
    int nextFuelSpot;

    Image MapProgressBar;
    Image MapRecordBar;

    /// <summary>
    /// Samples for the running mean speed; MeanSpeed collapses them to one value once there are 64.
    /// </summary>
    List<float> speeds = new List<float>();

    Transform Map;
    Transform BG;

    void Start()
    {
        // On first launch only, the tutorial shows for 8 seconds and is then marked as seen.
        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            tutorial.gameObject.SetActive(true);
            Destroy(tutorial, 8);
            PlayerPrefs.SetInt("Tutorial", 1);
        }
        // A level with no saved record gets zeroed star and record keys, so later reads and Win's
        // "!= 3" checks see 0.
        if (!PlayerPrefs.HasKey("Level" + LevelNumber + "Record"))
        {
            PlayerPrefs.SetInt("Level" + LevelNumber, 0);
            PlayerPrefs.SetInt("Level" + LevelNumber + "Record", 0);

        }

        // GetInt returns 0 when "Car" is unset, so the first car is used by default.
        currentCarId = PlayerPrefs.GetInt("Car");
        currentCar = Cars[currentCarId];

        Cars[currentCarId].gameObject.SetActive(true);

        record = PlayerPrefs.GetInt("Level" + LevelNumber + "Record");

        Record = GameObject.Find("record").GetComponent<Text>();

        MapProgressBar = GameObject.Find("Interface").transform.GetChild(0)
    .FindChild("MapProgress").GetChild(2).GetComponent<Image>();

        MapRecordBar = GameObject.Find("Interface").transform.GetChild(0)
       .FindChild("MapProgress").GetChild(1).GetComponent<Image>();

        Record.text = record.ToString();


        // LoadLevel activates the level object first; GameObject.Find and FindGameObjectsWithTag
        // skip inactive objects, so the lookups that follow only see the level's objects once it
        // is active.
        LoadLevel();

        CarsTire = currentCar.transform.GetChild(0).GetComponent<WheelJoint2D>();
        speedOfCar = Cars[currentCarId].transform.GetChild(0).GetComponent<Rigidbody2D>();

        FinishSpot = GameObject.Find("Finish");


        sc = GetComponent<SmoothCamera>();
        cs = currentCar.transform.GetChild(0).GetComponent<CarScript>();


        currentCar.SetActive(true);
        sc.target = currentCar.transform;
        sc.sc = currentCar.transform.GetChild(0).GetComponent<WheelJoint2D>();



        // For example, a finish at x=500 and a car at x=20 give a mapsLength of 480.
        mapsLength = FinishSpot.transform.position.x - Cars[currentCarId].transform.position.x;

        // The order of the "Benzino" children is the order in which fuel spots are reached.
        // nextFuelSpot indexes into this array.
        FuelOnMap = new GameObject[GameObject.Find("Benzino").transform.childCount];
        for (int i = 0; i < FuelOnMap.Length; i++)
        {
            FuelOnMap[i] = GameObject.Find("Benzino").transform.GetChild(i).gameObject;
        }
        nextFuelSpot = 0;
        // For example, a record of 240 on a 480 map fills half the record bar.
        MapRecordBar.fillAmount = record / mapsLength;
        MeanSpeed();
    }
    /// <summary>
    /// Time.timeScale is global and keeps its value across scene loads, so a scene reached from a
    /// paused or finished state starts at normal speed.
    /// </summary>
    void Awake()
    {

        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Samples the velocity speedometer every 0.3 s by re-invoking itself, and shows the truncated
    /// average in cSpeedText, which Win and Lose read back to size the bonus.
    /// </summary>
    void MeanSpeed()
    {

        // From 64 samples on, the list is replaced by its mean without adding a new sample, so the
        // old history then weighs as one sample.
        if (speeds.Count > 63)
        {

            float sum = 0;
            for (int i = 0; i < speeds.Count; i++)
            {
                sum += speeds[i];
            }
           // The cast truncates; for example, a sum of 301 over 4 samples gives 75.
           float mean = (int)(sum / speeds.Count);
            speeds.Clear();
            speeds.Add(mean);
            cSpeedText.text = mean.ToString();
        }
        else
        {


            // Parses the text Update writes, so each sample is the car's x speed times 30,
            // truncated.
            speeds.Add(float.Parse(speedometer2.text));
            float sum = 0;
            for (int i = 0; i < speeds.Count; i++)
            {
                sum += speeds[i];
            }
            float mean = (int)(sum / speeds.Count);
            cSpeedText.text = mean.ToString();
        }
        Invoke("MeanSpeed", 0.3f);



    }

    public static void SetLevel(int level)
    {
        LevelNumber = level;
    }
    /// <summary>
    /// Stops at the array length so Update's index into FuelOnMap stays in range.
    /// </summary>
    public void IncFuel()
    {
        if (nextFuelSpot != FuelOnMap.Length)
            nextFuelSpot += 1;
    }
    void Update()
    {


        if (nextFuelSpot != FuelOnMap.Length)
        {
            // For example, a car body at x=100 and a spot at x=160 show 60; the value turns
            // negative once the spot is passed and stays so until IncFuel advances.
            fuelText.text = (int)(-(currentCar.transform.GetChild(0).transform.position.x - FuelOnMap[nextFuelSpot].transform.position.x)) + "";

        }
        else
        {
            fuelText.text = "-";
        }

        // Measured from the car's first child, while mapsLength was measured from the car root.
        finishOffset = FinishSpot.transform.position.x - Cars[currentCarId].transform.GetChild(0).transform.position.x;

        // For example, a mapsLength of 480 with 120 left gives 360 driven and a 0.75 progress
        // fill.
        currentDistance = mapsLength - finishOffset;
        MapProgressBar.fillAmount = currentDistance / mapsLength;
        // Only whole units are compared; isRecord later tells Lose to save currentDistance as the
        // new record.
        if ((int)currentDistance > (int)record)
        {
            Record.text = (int)currentDistance + "";
            if (!isRecord)
            {
                isRecord = true;
            }



        }
        // Past the finish the distance text stops updating, so it never shows more than the map
        // length.
        if (finishOffset >= 0)
        {
            distance.text = ((int)currentDistance).ToString() + "/" + ((int)mapsLength).ToString();
        }
        // Motor speed times 3 and x velocity times 30, each shown as a whole absolute number.
        speedometer1.text = (int)Mathf.Abs(CarsTire.motor.motorSpeed * 3) + "";
        speedometer2.text = ((int)Mathf.Abs((speedOfCar.velocity.x) * 30)).ToString();

        // Escape toggles pause, but it cannot open the pause panel while the finish panel is
        // shown.
        if (Input.GetKeyDown(KeyCode.Escape) && !isPaused && !cs.FinishPanel.activeSelf)
        {
            pauseOn();

        }
        else
        if (Input.GetKeyDown(KeyCode.Escape) && isPaused)
        {
            _continue();

        }

    }
    /// <summary>
    /// Writes the local z of the "Map" and "BG" objects to debugZ; pauseOn calls it.
    /// </summary>
    void GetCord()
    {
        Map = GameObject.Find("Map").transform;
        BG = GameObject.Find("BG").transform;
        debugZ.text = "BG: " + BG.localPosition.z + " Map: " + Map.localPosition.z;
    }
    /// <summary>
    /// Time freezes at timeScale 0; this is refused while the finish panel is up.
    /// </summary>
    public void pauseOn()
    {
        if (!cs.FinishPanel.activeSelf)
        {
            GamePanel.gameObject.SetActive(false);
            GetCord();
            pp.SetActive(true);
            Time.timeScale = 0;
            isPaused = true;
        }

    }

    public void _continue()
    {
        pp.SetActive(false);
        GamePanel.gameObject.SetActive(true);

        Time.timeScale = 1f;
        isPaused = false;
    }

    /// <summary>
    /// Restores timeScale before reloading build index 1, because timeScale would otherwise stay 0
    /// in the new scene.
    /// </summary>
    public void RestartTheLevel()
    {
        pp.SetActive(false);
        Time.timeScale = 1;
        isPaused = false;

        SceneManager.LoadScene(1);
    }

    public void gotomenu()
    {
        Time.timeScale = 1;
        // Credits the collected coins, without the bonus, unless Win or Lose already did.
        if (!coinsAdded)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + cs.coinsInt);
            coinsAdded = true;
        }
        SceneManager.LoadScene("Menu");
    }

    void LoadLevel()
    {
        // For example, 10 coins give thresholds 3, 6 and 8 by integer division.
        GameObject.Find("LEVELS").transform.GetChild(LevelNumber - 1).gameObject.SetActive(true);
        GameObject[] coins = GameObject.FindGameObjectsWithTag("coins");
        coinsCountOnLevel = coins.Length;
        levelTask[0] = coinsCountOnLevel / 3;
        levelTask[1] = coinsCountOnLevel * 2 / 3;
        levelTask[2] = coinsCountOnLevel - 2;
        print(coinsCountOnLevel + ": " + levelTask[0] + "_" + levelTask[1] + "_" + levelTask[2]);
    }


    /// <summary>
    /// Revives the car after a loss: resumes time, stops both wheel motors, releases both controls,
    /// charges and doubles the continue price, refills fuel and uprights the car.
    /// </summary>
    public void ContinueTheGame()
    {
        Time.timeScale = 1;
        cs.frontWheel.motorSpeed = 0;
        cs.backWheel.motorSpeed = 0;
        cs.ControlCar[0].clickedIs = false;
        cs.ControlCar[1].clickedIs = false;

        PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") - continueCost);
        continueCost *= 2;

        // The run goes on: the loss's credit (the Lose panel's coins and bonus) is taken back, so
        // the run's end credits all its coins once.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - cs.coinsInt - int.Parse(LosePanel.transform.FindChild("Bonus").GetComponent<Text>().text));
        // Lets the next Win, Lose or gotomenu credit the run again.
        coinsAdded = false;

        // For example, a fuelSize of 100 refills to 75.
        cs.currentFuel = cs.fuelSize * 3f / 4f;

        cs.gameObject.transform.localRotation = Quaternion.identity;

        LosePanel.gameObject.SetActive(false);
        GamePanel.gameObject.SetActive(true);

        if (!cs.gameObject.activeInHierarchy)
        {
            cs.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Freezes time, saves the full map length as the record, hides the controls, shows the coins
    /// and bonus, and credits both once.
    /// </summary>
    public void Win()
    {
        Time.timeScale = 0;
        PlayerPrefs.SetInt("Level" + LevelNumber + "Record", (int)mapsLength);
        for (int i = 0; i < cs.ControlCar.Length; i++)
        {
            cs.ControlCar[i].clickedIs = false;
            cs.ControlCar[i].gameObject.SetActive(false);
        }

        // Below levelTask[0] no star is lit; the "!= 3" and "!= 2" checks keep a saved star count
        // from being lowered.
        if (cs.coinsInt >= levelTask[2])
        {

            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].color = new Color(stars[i].color.r, stars[i].color.g, stars[i].color.b, 255);
            }
            PlayerPrefs.SetInt("Level" + LevelNumber, 3);

        }
        else
        if (cs.coinsInt >= levelTask[1] && cs.coinsInt < levelTask[2])
        {

            for (int i = 0; i < 2; i++)
            {
                stars[i].color = new Color(stars[i].color.r, stars[i].color.g, stars[i].color.b, 255);
            }
            if (PlayerPrefs.GetInt("Level" + LevelNumber) != 3)
            {
                PlayerPrefs.SetInt("Level" + LevelNumber, 2);
            }
        }
        else

        if (cs.coinsInt >= levelTask[0] && cs.coinsInt < levelTask[1])
        {
            stars[0].color = new Color(stars[0].color.r, stars[0].color.g, stars[0].color.b, 255);
            if (PlayerPrefs.GetInt("Level" + LevelNumber) != 3 && PlayerPrefs.GetInt("Level" + LevelNumber) != 2)
            {
                PlayerPrefs.SetInt("Level" + LevelNumber, 1);
            }
        }

        coinsCount = WinPanel.transform.FindChild("Score").GetComponent<Text>();
        bonusCount = WinPanel.transform.FindChild("Bonus").GetComponent<Text>();
        coinsCount.text = cs.coinsInt.ToString();
        // The bonus is mean speed over 150 times coins, truncated; for example, a mean of 75 and
        // 10 coins give 5.
        float bonus = (((float.Parse(cSpeedText.text)) / 150) * cs.coinsInt);
        int bonusInt = (int)bonus;
        bonusCount.text = bonusInt.ToString();
        WinPanel.gameObject.SetActive(true);


        WinPanel.transform.FindChild("Score").GetComponent<Text>().text = cs.coinsInt.ToString();
        WinPanel.transform.FindChild("Bonus").GetComponent<Text>().text = bonusInt.ToString();
        GamePanel.gameObject.SetActive(false);

        if (!coinsAdded)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + cs.coinsInt + bonusInt);
            coinsAdded = true;
        }


    }
    /// <summary>
    /// Freezes time, saves the distance only when it beat the old record, prices the continue
    /// button, shows the coins and bonus, and credits them once.
    /// </summary>
    public void Lose()
    {

        Time.timeScale = 0;
        if (isRecord)
            PlayerPrefs.SetInt("Level" + LevelNumber + "Record", (int)(currentDistance));



        Button b = LosePanel.transform.FindChild("Continue").GetComponent<Button>();
        b.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = continueCost.ToString();
        // The button is enabled only when the saved dollars cover continueCost, read back from the
        // label just written.
        if (PlayerPrefs.GetInt("Dollars") >= int.Parse(b.transform.GetChild(1).GetChild(0).GetComponent<Text>().text))
        {
            b.interactable = true;
        }
        else
        {
            b.interactable = false;
        }

        coinsCount = LosePanel.transform.FindChild("Score").GetComponent<Text>();
        bonusCount = LosePanel.transform.FindChild("Bonus").GetComponent<Text>();
        coinsCount.text = "Собрано монет: " + cs.coinsInt.ToString();
        float bonus = (((float.Parse(cSpeedText.text)) / 150) * cs.coinsInt);
        int bonusInt = (int)bonus;
        bonusCount.text = "Бонус: " + bonusInt;
        print("Bonus" + bonusInt);
        LosePanel.gameObject.SetActive(true);

        // The final texts are plain numbers; ContinueTheGame parses "Bonus" to take the credit
        // back.
        LosePanel.transform.FindChild("Score").GetComponent<Text>().text = cs.coinsInt.ToString();
        LosePanel.transform.FindChild("Bonus").GetComponent<Text>().text = bonusInt.ToString();
        GamePanel.gameObject.SetActive(false);
        if (!coinsAdded)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + cs.coinsInt + bonusInt);
            coinsAdded = true;
        }

    }

    /// <summary>
    /// Start reads the raised static number after scene 1 reloads.
    /// </summary>
    public void NextLevel()
    {
        LevelNumber++;
        SceneManager.LoadScene(1);
    }

    public void Menu()
    {
        SceneManager.LoadScene(0);
    }
    void OnApplicationQuit()
    {
        System.DateTime date = System.DateTime.Now;

        // Stores the local quit time as text.
        PlayerPrefs.SetString("LastTimePlayed", date.ToString());
    }
}
