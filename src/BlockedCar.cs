/*
 * Drives one car card on a selection screen. Start marks cars three to five as locked if no flag
 * exists yet. It then shows the choose and tuning buttons and hides the lock when the car is
 * bought or a level record matches. The BuyCar methods deduct the price shown on the lock and save
 * the unlock in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockedCar : MonoBehaviour
{
    /// <summary>
    /// Picks the unlock rule in Start: 0 checks the level 2 record, and 1 to 3 check the Car3 to
    /// Car5 flags. Any other value leaves the children as they are in the scene.
    /// </summary>
    public int carNumber;
    GameObject btnChoose;
    GameObject btnTuning;
    GameObject Lock;
    // Start is called before the first frame update
    void Start()
    {
        // A value of 1 means locked and 0 means bought, so seeding only missing keys keeps earlier
        // purchases.
        if (!PlayerPrefs.HasKey("Car3Blocked")){PlayerPrefs.SetInt("Car3Blocked", 1);}
        if (!PlayerPrefs.HasKey("Car4Blocked")){PlayerPrefs.SetInt("Car4Blocked", 1);}
        if (!PlayerPrefs.HasKey("Car5Blocked")){PlayerPrefs.SetInt("Car5Blocked", 1);}
 
        // Depends on child order: index 1 is the choose button, 2 is the tuning button and 3 is
        // the lock.
        btnChoose = transform.GetChild(1).gameObject;
        btnTuning = transform.GetChild(2).gameObject;
        Lock = transform.GetChild(3).gameObject;
        switch (carNumber)
        {
            case 0:
                // Needs this exact record value, and GetInt returns 0 for a missing key, so a
                // missing record keeps the car locked.
                if (PlayerPrefs.GetInt("Level2Record") == 367)
                {
                    btnChoose.gameObject.SetActive(true);
                    btnTuning.gameObject.SetActive(true);
                    Lock.gameObject.SetActive(false);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Car3Blocked") == 0)
                {
                    btnChoose.gameObject.SetActive(true);
                    btnTuning.gameObject.SetActive(true);
                    Lock.gameObject.SetActive(false);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Car4Blocked") == 0 || PlayerPrefs.GetInt("Level4Record") == 273)
                {
                    btnChoose.gameObject.SetActive(true);
                    btnTuning.gameObject.SetActive(true);
                    Lock.gameObject.SetActive(false);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Car5Blocked") == 0 || PlayerPrefs.GetInt("Level5Record") == 1001)
                {
                    btnChoose.gameObject.SetActive(true);
                    btnTuning.gameObject.SetActive(true);
                    Lock.gameObject.SetActive(false);
                }
                break;
        }
    }

    public void BuyCar3()
    {
        // Reads the price from the text in the lock's first grandchild, and int.Parse throws if
        // that text is not an integer. For example, 500 dollars and a price of 300 leave 200. This
        // method always writes Car3Blocked, whatever carNumber is.
        if (PlayerPrefs.GetInt("Dollars") >= int.Parse(Lock.transform.GetChild(0).GetChild(0).GetComponent<Text>().text))
        {
            PlayerPrefs.SetInt("Car3Blocked", 0);
            PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") - int.Parse(Lock.transform.GetChild(0).GetChild(0).GetComponent<Text>().text));

            btnChoose.gameObject.SetActive(true);
            btnTuning.gameObject.SetActive(true);
            Lock.gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Same as BuyCar3, but it saves Car4Blocked.
    /// </summary>
    public void BuyCar4()
    {
        if (PlayerPrefs.GetInt("Dollars") >= int.Parse(Lock.transform.GetChild(0).GetChild(0).GetComponent<Text>().text))
        {
            PlayerPrefs.SetInt("Car4Blocked", 0);
            PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") - int.Parse(Lock.transform.GetChild(0).GetChild(0).GetComponent<Text>().text));

            btnChoose.gameObject.SetActive(true);
            btnTuning.gameObject.SetActive(true);
            Lock.gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Same as BuyCar3, but it saves Car5Blocked.
    /// </summary>
    public void BuyCar5()
    {
        if (PlayerPrefs.GetInt("Dollars") >= int.Parse(Lock.transform.GetChild(0).GetChild(0).GetComponent<Text>().text))
        {
            PlayerPrefs.SetInt("Car5Blocked", 0);
            PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") - int.Parse(Lock.transform.GetChild(0).GetChild(0).GetComponent<Text>().text));

            btnChoose.gameObject.SetActive(true);
            btnTuning.gameObject.SetActive(true);
            Lock.gameObject.SetActive(false);
        }


    }



}
