/*
 * Runs the main menu. On a first run it seeds default PlayerPrefs, and once per process it pays a
 * five-day login streak reward. It also pays coins or dollars for finished non-skippable Appodeal
 * videos and locks each video button for 180 minutes. Balances live only in PlayerPrefs, and
 * Update copies Coins and Dollars into the labels every frame, so other methods only write the
 * prefs. RewardsVideoPlay has to run before LookAdvert so the finish callback knows which button
 * to pay and lock. Finishing all three coin videos in one menu instance unlocks the dollar video,
 * and the menu buttons swap four panels or load the game scene.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Text;
using System.Net;
using System.Globalization;
using System.Threading;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class MenuScript : MonoBehaviour, INonSkippableVideoAdListener
{
    /// <summary>
    /// Static, so it outlives scene loads: only the first menu load in a process runs CheckDate,
    /// and returning from a level skips the daily reward.
    /// </summary>
    public static bool isFirstLoad = true; 
    
    public GameObject MenuList;
    public GameObject Panels;
    public GameObject levelChanger;
    public GameObject TuningPanel;
    public GameObject RewardPanel;
    public GameObject ShopPanel;
    public GameObject BonusPanel;
    public GameObject LoadingMessage;
    public Text coinText;
    public Text dollarsCount;
    public Image SoundButton;           //звук кнопка
    /// <summary>
    /// The LOCKED overlay. Its parent is the dollar video button, which is child 0 of a list whose
    /// children 1 to 3 are the coin video buttons.
    /// </summary>
    private GameObject blockedMovie;
    /// <summary>
    /// Coin video index 0 to 2. It maps to list child numOfVideo + 1 and to the key MovieC followed
    /// by numOfVideo + 1.
    /// </summary>
    private int numOfVideo;
    private string appKey = "YOUR_APP_KEY";
    /// <summary>
    /// One flag per coin video finished in this menu instance. The flags are not saved, so the
    /// dollar unlock starts over on each menu load.
    /// </summary>
    private bool[] isLook = new bool[3];
    private bool isDollarVideo;
    public string[] levels;
    public AudioClip buySound;

    /// <summary>
    /// Set from a thread-pool task started in Awake, so it reads false until that request ends.
    /// </summary>
    public static bool isInternetConnections;
   
    private void Awake()
    {
        // The web request runs off the main thread, so a slow network does not hold up the menu.
        ThreadPool.QueueUserWorkItem(state => isInternetConnections = CheckForInternetConnection());
        Appodeal.initialize(appKey, Appodeal.NON_SKIPPABLE_VIDEO);
        Appodeal.setNonSkippableVideoCallbacks(this);
        // A missing Coins key marks a first run. The old dates below make every video and the
        // daily reward available at once.
        if (PlayerPrefs.HasKey("Coins") == false)
        {
            PlayerPrefs.SetInt("Coins", 200);
            PlayerPrefs.SetInt("Dollars", 5);
            PlayerPrefs.SetInt("Car", 0);
            PlayerPrefs.SetString("Tuning0", "0f0f0f0f0f0");
            PlayerPrefs.SetString("Tuning1", "1f2f3f1f1f1");
            PlayerPrefs.SetString("Tuning2", "2f4f2f0f2f2");
            PlayerPrefs.SetString("Tuning3", "3f4f4f2f0f1");
            PlayerPrefs.SetString("Tuning4", "4f3f5f2f3f3");
            PlayerPrefs.SetString("LastTimePlayed", "01/01/2000");
            PlayerPrefs.SetString("Reward", "0.0.0.0.0");
            // Cooldown stamps keep the date and time ("s" format); these are long past.
            PlayerPrefs.SetString("MovieC1", "2000-01-01T00:00:00");
            PlayerPrefs.SetString("MovieC2", "2000-01-01T00:00:00");
            PlayerPrefs.SetString("MovieC3", "2000-01-01T00:00:00");
            PlayerPrefs.SetString("MovieD", "2000-01-01T00:00:00");
            Save();
        }
        // Checked key by key even when Coins exists, so any missing flag appears as 0, which
        // StarsDisplay treats as locked.
        for (int i = 2; i < 7; i++)
        {
            if (PlayerPrefs.HasKey("IsLevel"+i+"Opened") == false)
            {
                PlayerPrefs.SetInt("IsLevel"+i+"Opened", 0);
            }
        }
        if (isFirstLoad == true)
        {
            print("FirstLoad");
            CheckDate();
            isFirstLoad = false;
        }
        else print("MOVIE");

        // Must be found before CheckDateForBonusVideo runs, because that method reaches every
        // video button through this object.
        blockedMovie = GameObject.Find("Canvas").transform.FindChild("Panels").FindChild("BonusPanel").FindChild("ScollRect").GetChild(0).GetChild(0).FindChild("LOCKED").gameObject;
        CheckDateForBonusVideo();
    }

    public void onNonSkippableVideoLoaded()
    {
        print("Video loaded");
    }

    public void onNonSkippableVideoFailedToLoad()
    {
        print("Video failed");
    }

    public void onNonSkippableVideoShown()
    {
        print("Video shown");
    }

    public void onNonSkippableVideoClosed()
    {
        print("Video closed");
    }


    /// <summary>
    /// Example: numOfVideo 1 with the dollar video still locked adds 200 coins, disables list child
    /// 2 and stamps MovieC2. Once all three isLook flags are set, the dollar button is enabled and
    /// its overlay hidden. From then on every finish pays one dollar and stamps MovieD instead.
    /// </summary>
    public void onNonSkippableVideoFinished()
    {
        string formatedString;
        var time = DateTime.Now;
        // The date and time, e.g. "2026-12-14T14:07:00".
        formatedString = time.ToString("s");
        if (isDollarVideo == false)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 200);
            blockedMovie.transform.parent.parent.GetChild(numOfVideo+1).GetComponent<Button>().interactable = false;
            PlayerPrefs.SetString("MovieC" + (numOfVideo + 1), formatedString);
        }
         else
        {
            PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") + 1);
            blockedMovie.transform.parent.GetComponent<Button>().interactable = false;
            PlayerPrefs.SetString("MovieD", formatedString);
        }
        // An index of 3 or more skips the flag instead of overrunning the three-slot array.
        if (numOfVideo < 3)
        {
            isLook[numOfVideo] = true;
        }
        if (isLook[0] == true && isLook[1] == true && isLook[2] == true && isDollarVideo == false )
        {
            isDollarVideo = true;
            blockedMovie.transform.parent.GetComponent<Button>().interactable = true;
            blockedMovie.gameObject.SetActive(false);

        }
        print("onNonSkippableVideoFinished");
    }

    /// <summary>
    /// Returns true only if a stream to google.com opens; any exception, such as no network or a
    /// timeout, gives false.
    /// </summary>
    private bool CheckForInternetConnection()
    {
        try
        {
            using (var client = new WebClient())
                using (client.OpenRead("http://www.google.com"))
            {
                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// The reward is paid later in onNonSkippableVideoFinished, for whatever index RewardsVideoPlay
    /// last stored.
    /// </summary>
    public void LookAdvert()
    {
        Appodeal.show(Appodeal.NON_SKIPPABLE_VIDEO);
    }

    /// <summary>
    /// Disables any video button watched less than 180 minutes ago. Each AmountTime is the
    /// minutes from its stamp to now, dates included.
    /// </summary>
    private void CheckDateForBonusVideo()
    {
        var time = DateTime.Now;
        print(time);
        string movie1 = PlayerPrefs.GetString("MovieC1");
        string movie2 = PlayerPrefs.GetString("MovieC2");
        string movie3 = PlayerPrefs.GetString("MovieC3");
        string movieD = PlayerPrefs.GetString("MovieD");
        double AmountTime1 = (time - DateTime.Parse(movie1, CultureInfo.InvariantCulture)).TotalMinutes;
        double AmountTime2 = (time - DateTime.Parse(movie2, CultureInfo.InvariantCulture)).TotalMinutes;
        double AmountTime3 = (time - DateTime.Parse(movie3, CultureInfo.InvariantCulture)).TotalMinutes;
        double AmountTimeD = (time - DateTime.Parse(movieD, CultureInfo.InvariantCulture)).TotalMinutes;
        // Example: a 12:00 stamp read at 14:30 gives 150, so that button is disabled; at 15:01 it
        // gives 181 and the button is left alone. Math.Abs also disables buttons whose stamp is up
        // to 180 minutes in the future. Nothing here re-enables a button.
        if (Math.Abs(AmountTime1) < 180)
        {
            blockedMovie.transform.parent.parent.GetChild(1).GetComponent<Button>().interactable = false;
        }
        if (Math.Abs(AmountTime2) < 180)
        {
            blockedMovie.transform.parent.parent.GetChild(2).GetComponent<Button>().interactable = false;
        }
        if (Math.Abs(AmountTime3) < 180)
        {
            blockedMovie.transform.parent.parent.GetChild(3).GetComponent<Button>().interactable = false;
        }
        if (Math.Abs(AmountTimeD) < 180)
        {
            blockedMovie.transform.parent.parent.GetChild(0).GetComponent<Button>().interactable = false;
        }
    }

    public void RewardsVideoPlay(int numVideo)
    {
        numOfVideo = numVideo;
    }

    /// <summary>
    /// Grants the reward when now falls on a later day of the same month, another month of the same
    /// year, or another year than LastTimePlayed. The same day grants nothing.
    /// </summary>
    private void CheckDate()
    {
        bool isShowReward = false;
        var time = DateTime.Now;
        // Convert.ToDateTime parses with the current culture, the same one time.ToString() uses
        // when this key is written.
        var thisDay = Convert.ToDateTime(PlayerPrefs.GetString("LastTimePlayed"));
        if (time.Year == thisDay.Year)
        {
            if (time.Month == thisDay.Month)
            {
                if (time.Day > thisDay.Day)
                {
                    isShowReward = true;
                    PlayerPrefs.SetInt("VideoLooks", 5);
                }
            }
            else
            {
                isShowReward = true;
            }
        }
        else
        {
            isShowReward = true;
        }
        // A gap of more than one day resets the streak, e.g. day 5 after day 3.
        if ((time.Date - thisDay.Date).TotalDays > 1)
        {
            PlayerPrefs.SetString("Reward", "0.0.0.0.0");
        }
        // Five 0/1 flags joined by dots, one per streak day, where 1 means claimed.
        string[] rewardt = PlayerPrefs.GetString("Reward").Split('.');
        if (isShowReward)
        {
            // RewardOk shows these same objects again and hides the panel.
            levelChanger.gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(false);
            coinText.transform.parent.gameObject.SetActive(false);
            RewardPanel.gameObject.SetActive(true);
            int n = 0;
            // Claims the first unclaimed day as n. Example: '1.1.0.0.0' gives n = 2 and saves
            // '1.1.1.0.0'. Claiming index 4 saves all zeros to start a new streak, while the local
            // array keeps five 1s for the colours.
            for (int i = 0; i < 5; i++)
            {
                if (int.Parse(rewardt[i]) == 0)
                {
                    rewardt[i] = "1";
                    n = i;
                    if (i == 4)
                    {
                        PlayerPrefs.SetString("Reward", "0.0.0.0.0");
                    }
                    else
                    {
                        PlayerPrefs.SetString("Reward", rewardt[0] + "." + rewardt[1] + "." + rewardt[2] + "." + rewardt[3] + "." + rewardt[4]);
                    }
                    break;
                }
            }
            Image[] rewardImages = new Image[5];
            for (int i = 0; i < 5; i++)
            {
                rewardImages[i] = RewardPanel.transform.GetChild(1).GetChild(i).GetComponent<Image>();
            }
            //give reward

            if (n == 1 || n == 4)
            {
                // Days at index 1 and 4 pay Dollars and the rest pay Coins. The amount is parsed
                // from that day's tile label.
                PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") + int.Parse(RewardPanel.transform.GetChild(1).GetChild(n).GetChild(1).GetComponent<Text>().text));
            }
            else
            {
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + int.Parse(RewardPanel.transform.GetChild(1).GetChild(n).GetChild(1).GetComponent<Text>().text));
            }
            //end reward
            // Saved at once with the day, so a run killed before quitting does not pay it again.
            PlayerPrefs.SetString("LastTimePlayed", time.ToString());
            Save();
            // Green marks days claimed, today included; yellow marks days still ahead.
            for (int i = 0; i < 5; i++)
            {
                if (int.Parse(rewardt[i]) == 1)
                {
                    rewardImages[i].color = Color.green;
                }
                else
                {
                    rewardImages[i].color = Color.yellow;
                }
            }
        }
       
    }

    public void RewardOk()
    {
        levelChanger.gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(true);
        coinText.transform.parent.gameObject.SetActive(true);
        RewardPanel.gameObject.SetActive(false);
    }

    private void Update()
    {
        coinText.text = PlayerPrefs.GetInt("Coins").ToString();
        dollarsCount.text = PlayerPrefs.GetInt("Dollars").ToString();

        // Pressing D erases every PlayerPrefs key; Awake writes the defaults again on the next
        // menu load.
        if (Input.GetKeyDown(KeyCode.D))
        {
            print("deleted");
            PlayerPrefs.DeleteAll();
        }
    }

    private void Save()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 0 shows the level chooser, 1 tuning, 2 the shop and 3 bonus videos, each hiding the other
    /// three. 4 quits, and any other value does nothing.
    /// </summary>
    public void OnClickMenuButton(int menuItem)
    {
        switch (menuItem)
        {
            case 0:
                if (levelChanger.gameObject.activeInHierarchy == false)
                {
                    levelChanger.gameObject.SetActive(true);
                }
                if (TuningPanel.gameObject.activeInHierarchy)
                {
                    TuningPanel.gameObject.SetActive(false);
                }
                if (ShopPanel.gameObject.activeInHierarchy)
                {
                    ShopPanel.gameObject.SetActive(false);
                }
                if (BonusPanel.gameObject.activeInHierarchy)
                {
                    BonusPanel.gameObject.SetActive(false);
                }
                break;
            case 1:
                if (levelChanger.gameObject.activeInHierarchy)
                {
                    levelChanger.gameObject.SetActive(false);
                }
                if (TuningPanel.gameObject.activeInHierarchy == false)
                {
                    TuningPanel.gameObject.SetActive(true);
                }
                if (ShopPanel.gameObject.activeInHierarchy)
                {
                    ShopPanel.gameObject.SetActive(false);
                }
                if (BonusPanel.gameObject.activeInHierarchy)
                {
                    BonusPanel.gameObject.SetActive(false);
                }
                TuningPanel.transform.GetChild(0).gameObject.SetActive(false);
                TuningPanel.transform.GetChild(1).gameObject.SetActive(true);

                break;
            case 2:
                if (levelChanger.gameObject.activeInHierarchy)
                {
                    levelChanger.gameObject.SetActive(false);
                }
                if (TuningPanel.gameObject.activeInHierarchy)
                {
                    TuningPanel.gameObject.SetActive(false);
                }
                if (BonusPanel.gameObject.activeInHierarchy)
                {
                    BonusPanel.gameObject.SetActive(false);
                }
                if (ShopPanel.gameObject.activeInHierarchy == false)
                {
                    ShopPanel.gameObject.SetActive(true);
                }

                break;
            case 3:
                if (levelChanger.gameObject.activeInHierarchy)
                {
                    levelChanger.gameObject.SetActive(false);
                }
                if (TuningPanel.gameObject.activeInHierarchy)
                {
                    TuningPanel.gameObject.SetActive(false);
                }
                if (BonusPanel.gameObject.activeInHierarchy == false)
                {
                    BonusPanel.gameObject.SetActive(true);
                }
                if (ShopPanel.gameObject.activeInHierarchy)
                {
                    ShopPanel.gameObject.SetActive(false);
                }
                break;
            case 4:
                Application.Quit();
                break;
            default:
                break;
        }
    }

    public void OnClickExit()
    {
    }

    /// <summary>
    /// Interface.SetLevel runs before scene 1 loads; SmoothCamera in that scene reads
    /// Interface.LevelNumber.
    /// </summary>
    public void levelBttns(int level)
    { 
        MenuList.gameObject.SetActive(false);
        Panels.gameObject.SetActive(false);
        LoadingMessage.gameObject.SetActive(true);
        Interface.SetLevel(level);
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Muting stops the Main Camera's music and dims the button to alpha 100; the flag is the
    /// shared Sound.Enabled.
    /// </summary>
    public void SetSound()
    {
        if (Sound.Enabled == true)
        {
            Sound.Enabled = false;
            GameObject.Find("Main Camera").GetComponent<AudioSource>().Stop();
            SoundButton.color = new Color32(255, 255, 255, 100); 
        }
        else
        {
            Sound.Enabled = true;
            GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
            SoundButton.color = new Color32(255, 255, 255, 255); 
        }
    }

    /// <summary>
    /// Stamping the quit time makes the next launch's CheckDate compare against the end of this
    /// session.
    /// </summary>
    void OnApplicationQuit()
    {
        var time = DateTime.Now;
        PlayerPrefs.SetString("LastTimePlayed", time.ToString());
        Save();
    }

    /// <summary>
    /// The price and coin amount come from the pack button's labels in the shop list. Example:
    /// labels 500 and 3 with 5 dollars leave 2 dollars and add 500 coins; with 2 dollars nothing
    /// changes.
    /// </summary>
    public void TryToBuyCoins(int numberOfOrder)
    {
        Transform coinsButtons = GameObject.Find("Canvas").transform.FindChild("Panels").GetChild(2).GetChild(1).GetChild(0).GetChild(1).transform;
        int numberOfCoins = int.Parse(coinsButtons.GetChild(numberOfOrder).GetChild(0).GetChild(0).GetComponent<Text>().text);
        int numberOfDollars = int.Parse(coinsButtons.GetChild(numberOfOrder).GetChild(1).GetChild(0).GetComponent<Text>().text);

        if (numberOfDollars <= PlayerPrefs.GetInt("Dollars"))
        {
            PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") - numberOfDollars);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + numberOfCoins);
        }
    }
}
