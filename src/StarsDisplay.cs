/*
 * Drives one level tile, showing the stored record and star count. For any level other than 1, it
 * locks or unlocks the tile from the IsLevelNOpened flag. MenuScript seeds that flag, and
 * OpenPerCoins sets it after charging coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsDisplay : MonoBehaviour
{
    private Image[] stars = new Image[3];
    /// <summary>
    /// The level number this tile stands for. Level 1 has no cost label and is never locked here.
    /// </summary>
    public int levelChanger;
    private GameObject howToOpenText;
    private GameObject recordText;
    private int Cost;

    void Awake()
    {
        recordText = transform.FindChild("record").gameObject;
        if (levelChanger != 1)
        {
            // Child 4 holds the unlock hint, and its first child's text is the coin cost, so the
            // shown label and the charged price match.
            Cost = int.Parse(transform.GetChild(4).GetChild(0).GetComponent<Text>().text);
        }
        if (PlayerPrefs.HasKey("Level" + levelChanger + "Record"))
            {
                recordText.GetComponent<Text>().text += PlayerPrefs.GetInt("Level" + levelChanger + "Record");
            }
            else
            {
                recordText.GetComponent<Text>().text += "0";
            }
        for (int i = 0; i < 3; i++)
        {
            stars[i] = transform.GetChild(i + 1).GetComponent<Image>();
        }
        if (levelChanger != 1)
        {
            howToOpenText = transform.GetChild(4).gameObject;
        }
    }

    void Start ()
    {
        if (PlayerPrefs.HasKey("Level" + levelChanger))
        {
            // Lights the first N stars, where N is the saved LevelN value, which must stay between
            // 0 and 3.
            for (int i = 0; i < PlayerPrefs.GetInt("Level" + levelChanger); i++)
            {
                stars[i].color = new Color32(255, 255, 255, 255);  
            }
        }
        if (levelChanger != 1 )
        {
            
            if (PlayerPrefs.HasKey("IsLevel" + levelChanger + "Opened"))
            {
                if (PlayerPrefs.GetInt("IsLevel" + levelChanger + "Opened") == 1)
                {
                    gameObject.GetComponent<Button>().interactable = true;
                    howToOpenText.gameObject.SetActive(false);
                    recordText.gameObject.SetActive(true);
                    for (int i = 0; i < 3; i++)
                    {
                        stars[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    gameObject.GetComponent<Button>().interactable = false;
                    howToOpenText.gameObject.SetActive(true);
                    recordText.gameObject.SetActive(false);
                    for (int i = 0; i < 3; i++)
                    {
                        stars[i].gameObject.SetActive(false);
                    }
                }
            }
        }
	}

    public void OpenPerCoins()
    {
        // Example: a Cost of 300 with 450 coins leaves 150 and opens the tile at once; with fewer
        // coins nothing changes.
        if (PlayerPrefs.GetInt("Coins") >= Cost)
        {
            PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - Cost);
            PlayerPrefs.SetInt("IsLevel" + levelChanger + "Opened", 1);
            gameObject.GetComponent<Button>().interactable = true;
            howToOpenText.gameObject.SetActive(false);
            recordText.gameObject.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                stars[i].gameObject.SetActive(true);
            }
        }
        else
        {
            print("Nomoney");
        }
    }
}
