using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Этот класс отвечает за систему улучшении машин - тюнинг
/// Каждая машина включает в себя 6 возможных улучшении:
/// Двигатель, Коробка передач, Тормоза, Нитро (закись азота), Бензобак, Шины
/// Стоимость зависит от машины - каждая машина имеет свой массив цен.
/// </summary>
public class Tuning : MonoBehaviour {


    /// <summary>
    /// Tuning for each car is saved under "Tuning"+carId as six levels joined by del, in the order
    /// motor, transmission, brake, nitro, benzino, tire. For example, "2f0f5f1f0f3".
    /// </summary>
    Transform TuningPanel;  //Панель тюнинга
    Transform detailsPanel; //Панель с улучшениями 
    Transform carsPanel;    //Панель с машинами

    char del = 'f';  //Разделитель данных
    /// <summary>
    /// Levels run from 0 to maxTuning. Each cost array and tuningProgress need exactly maxTuning
    /// entries, because index level-1 is read for levels 1 to 5.
    /// </summary>
    int maxTuning = 5;  //Максимальное количество улучшений на одну машину
    int carsCount = 5;  //Количество машин

    /// <summary>
    /// Buying level L+1 costs cost[L]. For the motor, 0 to 1 costs 650, 4 to 5 costs 3000, and all
    /// five levels cost 8700.
    /// </summary>
    int[] costMotor = { 650, 1100, 1750, 2200, 3000 }; //Массивы с стоимостями на каждую машину
    int[] costTransmission = { 400, 1000, 1500, 2200, 2850 };
    int[] costBrake = { 250, 400, 850, 1200, 1650 };
    int[] costNitro = { 350, 700, 1300, 1950, 2600 };
    int[] costBenzino = { 300, 750, 1500, 2200, 2800 };
    int[] costTires = { 275, 550, 780, 1150, 1500 };

    /// <summary>
    /// Level L fills the bar to tuningProgress[L-1], so level 3 shows 0.6. Level 0 is shown as 0.1
    /// by OpenTuningPanel.
    /// </summary>
    float[] tuningProgress = { 0.2f, 0.4f, 0.6f, 0.8f, 1.0f };   //Доли загрузки полосы прогресса улучшения

    private int currentCar;     //Текущая активная машина
    /// <summary>
    /// Only OpenTuningPanel sets this field. TuningCar buys for whichever car was opened last, or
    /// for car 0 before any panel has been opened.
    /// </summary>
    private int tuningingCar;   //Машина, которую начнут улучшать на данный момент

    public AudioClip buySound;  //Звук покупки улучшения


    // Use this for initialization
    void Awake()
    {
        TuningPanel = transform;   //Получаем панель тюнинга

        detailsPanel = TuningPanel.GetChild(0);     //Получаем детальную панель тюнинга
        carsPanel = TuningPanel.GetChild(1);        //Получаем панель с машинами

        // GetInt returns 0 when no car has been saved, so car 0 is the default.
        currentCar = PlayerPrefs.GetInt("Car");     //Получаем активную машину
        SetOffCurrentCarTakeButton(currentCar);     //Делаем активной кнопку выбора для активной машины
    }

    /// <summary>
    /// Обновление цен на каждое улучшение
    /// </summary>
    /// <param name="carforT">Массив улучшений для активной машины</param>
    void CostUpdate(string[] carforT) // В carforT записаны все улучшения для данной машины, формат: Mo_Tr_Br_Ni_Be_Ti
    {
        //Если улучшение меньше 5 - отображаем цифру стоимости данного улучшения, иначе - надпись "Максимум"
        if (int.Parse(carforT[0]) < maxTuning)
        {
            detailsPanel.GetChild(0).Find("Motor").GetChild(1).GetComponent<Text>().text = costMotor[int.Parse(carforT[0])].ToString();
        }
        else
        {
            detailsPanel.GetChild(0).Find("Motor").GetChild(1).GetComponent<Text>().text = "Макс.";
        }
        //----------------------------------------
        if (int.Parse(carforT[1]) < maxTuning)
        {
            detailsPanel.GetChild(0).Find("transmission").GetChild(1).GetComponent<Text>().text = costTransmission[int.Parse(carforT[1])].ToString();
        }
        else
        {
            detailsPanel.GetChild(0).Find("transmission").GetChild(1).GetComponent<Text>().text = "Макс.";
        }
        //----------------------------------------
        if (int.Parse(carforT[2]) < maxTuning)
        {
            detailsPanel.GetChild(0).Find("brake").GetChild(1).GetComponent<Text>().text = costBrake[int.Parse(carforT[2])].ToString();
        }
        else
        {
            detailsPanel.GetChild(0).Find("brake").GetChild(1).GetComponent<Text>().text = "Макс.";
        }
        //----------------------------------------
        if (int.Parse(carforT[3]) < maxTuning)
        {
            detailsPanel.GetChild(0).Find("nitro").GetChild(1).GetComponent<Text>().text = costNitro[int.Parse(carforT[3])].ToString();
        }
        else
        {
            detailsPanel.GetChild(0).Find("nitro").GetChild(1).GetComponent<Text>().text = "Макс.";
        }
        //----------------------------------------
        if (int.Parse(carforT[4]) < maxTuning)
        {
            detailsPanel.GetChild(0).Find("benzino").GetChild(1).GetComponent<Text>().text = costBenzino[int.Parse(carforT[4])].ToString();
        }
        else
        {
            detailsPanel.GetChild(0).Find("benzino").GetChild(1).GetComponent<Text>().text = "Макс.";
        }
        //----------------------------------------
        if (int.Parse(carforT[5]) < maxTuning)
        {
            detailsPanel.GetChild(0).Find("tire").GetChild(1).GetComponent<Text>().text = costTires[int.Parse(carforT[5])].ToString();
        }
        else
        {
            detailsPanel.GetChild(0).Find("tire").GetChild(1).GetComponent<Text>().text = "Макс.";
        }
    }

    /// <summary>
    /// Метод, обращающийся к нужному элементу массива улучшений.
    /// </summary>
    /// <param name="carPart">Улучшение, которое мы выбрали - цифра от 0 до 5</param>
    public void TuningCar(int carPart)
    {
        // The saved string for tuningingCar must already exist with six fields before any
        // purchase.
        string[] carforT = PlayerPrefs.GetString("Tuning" + tuningingCar).Split(del);  //Получаем данные улучшений для выбранной машины
        switch (carPart)
        {
            //При нажатии на "+" запускаем процесс улучшения
            //Проверяем, не равно ли улучшение причине выбранной машины макиммально возможному (5 улучшений = максимум)
            //Если  нет  - проверяем, сколько монет у игрока. Если количество монет достаточно для покупки улучшения -> улучшаем, если монет не хватает -> ничего не происходит
            //После улучшения автоматически обновляется информация о улучшении - даём новое значение улучшения, которое больше на 1,
            //Присваиваем новое значение в массиве, отнимаем у монет игрока значение стоимости улучшения, деактивируем кнопку улучшения, если это была максимальная цена
            //Проигрываем звук улучшения
            //Сохраняем данные
            //Обновляем информацию о количестве очков
            case 0:
                int toUMo = int.Parse(carforT[carPart]) + 1;
                // && evaluates left to right, so at level 5 the level check fails before
                // costMotor[5] would be read out of range. The same guard protects every case.
                if (toUMo <= maxTuning && (PlayerPrefs.GetInt("Coins") >= costMotor[toUMo - 1]))
                {
                    carforT[carPart] = toUMo.ToString();
                    string dataTo = carforT[0] + del + carforT[1] + del + carforT[2] + del + carforT[3] + del + carforT[4] + del + carforT[5];
                    PlayerPrefs.SetString("Tuning" + tuningingCar, dataTo);
                    // Coins are deducted only after the new level has been stored, and both
                    // changes happen inside the same affordability check.
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - costMotor[toUMo - 1]);
                    detailsPanel.GetChild(0).Find("Motor").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[toUMo - 1];
                    //Sound
                    if (Sound.Enabled)
                    {
                        AudioSource source = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                        source.PlayOneShot(buySound);
                    }
                }
                // Save runs even when nothing was bought.
                Save();
                print(PlayerPrefs.GetString("Tuning" + tuningingCar));
                break;
            //----------------------------------------
            case 1:
                int toUTr = int.Parse(carforT[carPart]) + 1;
                if (toUTr <= maxTuning && (PlayerPrefs.GetInt("Coins") >= costTransmission[toUTr - 1]))
                {
                    carforT[carPart] = toUTr.ToString();
                    string dataTo = carforT[0] + del + carforT[1] + del + carforT[2] + del + carforT[3] + del + carforT[4] + del + carforT[5];
                    PlayerPrefs.SetString("Tuning" + tuningingCar, dataTo);
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - costTransmission[toUTr - 1]);
                    detailsPanel.GetChild(0).Find("transmission").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[toUTr - 1];
                    if (Sound.Enabled)
                    {
                        AudioSource source = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                        source.PlayOneShot(buySound);
                    }
                }
                Save();
                print(PlayerPrefs.GetString("Tuning" + tuningingCar));
                break;
            //----------------------------------------
            case 2:
                int toUBr = int.Parse(carforT[carPart]) + 1;
                if (toUBr <= maxTuning && (PlayerPrefs.GetInt("Coins") >= costBrake[toUBr - 1]))
                {
                    carforT[carPart] = toUBr.ToString();
                    string dataTo = carforT[0] + del + carforT[1] + del + carforT[2] + del + carforT[3] + del + carforT[4] + del + carforT[5];
                    PlayerPrefs.SetString("Tuning" + tuningingCar, dataTo);
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - costBrake[toUBr - 1]);
                    detailsPanel.GetChild(0).Find("brake").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[toUBr - 1];
                    if (Sound.Enabled)
                    {
                        AudioSource source = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                        source.PlayOneShot(buySound);
                    }
                }
                Save();
                print(PlayerPrefs.GetString("Tuning" + tuningingCar));
                break;
            //----------------------------------------
            case 3:
                int toUNi = int.Parse(carforT[carPart]) + 1;
                if (toUNi <= maxTuning && (PlayerPrefs.GetInt("Coins") >= costNitro[toUNi - 1]))
                {
                    carforT[carPart] = toUNi.ToString();
                    string dataTo = carforT[0] + del + carforT[1] + del + carforT[2] + del + carforT[3] + del + carforT[4] + del + carforT[5];
                    PlayerPrefs.SetString("Tuning" + tuningingCar, dataTo);
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - costNitro[toUNi - 1]);
                    detailsPanel.GetChild(0).Find("nitro").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[toUNi - 1];
                    if (Sound.Enabled)
                    {
                        AudioSource source = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                        source.PlayOneShot(buySound);
                    }
                }
                Save();
                print(PlayerPrefs.GetString("Tuning" + tuningingCar));
                break;
            //----------------------------------------
            case 4:
                int toUBe = int.Parse(carforT[carPart]) + 1;
                if (toUBe <= maxTuning && (PlayerPrefs.GetInt("Coins") >= costBenzino[toUBe - 1]))
                {
                    carforT[carPart] = toUBe.ToString();
                    string dataTo = carforT[0] + del + carforT[1] + del + carforT[2] + del + carforT[3] + del + carforT[4] + del + carforT[5];
                    PlayerPrefs.SetString("Tuning" + tuningingCar, dataTo);
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - costBenzino[toUBe - 1]);
                    detailsPanel.GetChild(0).Find("benzino").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[toUBe - 1];
                    if (Sound.Enabled)
                    {
                        AudioSource source = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                        source.PlayOneShot(buySound);
                    }
                }
                Save();
                print(PlayerPrefs.GetString("Tuning" + tuningingCar));
                break;
            //----------------------------------------
            case 5:
                int toUTi = int.Parse(carforT[carPart]) + 1;
                if (toUTi <= maxTuning && (PlayerPrefs.GetInt("Coins") >= costTires[toUTi - 1]))
                {
                    carforT[carPart] = toUTi.ToString();
                    string dataTo = carforT[0] + del + carforT[1] + del + carforT[2] + del + carforT[3] + del + carforT[4] + del + carforT[5];
                    PlayerPrefs.SetString("Tuning" + tuningingCar, dataTo);
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - costTires[toUTi - 1]);
                    detailsPanel.GetChild(0).Find("tire").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[toUTi - 1];
                    if (Sound.Enabled)
                    {
                        AudioSource source = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                        source.PlayOneShot(buySound);
                    }
                }
                Save();
                print(PlayerPrefs.GetString("Tuning" + tuningingCar));
                break;
        }
        // The array was updated in place, so the labels show the price of the next level, or
        // "Макс." after the last one.
        CostUpdate(carforT);
    }

    /// <summary>
    /// Метод сохранения данных
    /// </summary>
    void Save()
    {
        // PlayerPrefs.Save writes all changed keys to disk at once, so a crash after this point
        // keeps both the coins and the level.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Метод смены текущей машины
    /// </summary>
    /// <param name="carId">Id машины</param>
    public void ChangeCar(int carId)
    {
        // carId must be a valid index among the carsCount entries under ScollRectCars.
        PlayerPrefs.SetInt("Car", carId);
        currentCar = carId;
        SetOffCurrentCarTakeButton(carId);
    }

    /// <summary>
    /// Метод установки текущей машины в панели выбора
    /// </summary>
    /// <param name="carId">Id выбранной машины</param>
    void SetOffCurrentCarTakeButton(int carId)
    {
        // Every TAKE button is reset first, and then only the current car's button is disabled.
        // This leaves exactly one button reading "Текущая".
        for (int i = 0; i < carsCount; i++)
        {
            // The scene must keep carsCount car entries, in id order, as children of the first
            // child of ScollRectCars, each with a child named TAKE.
            Button take = transform.FindChild("ScollRectCars").GetChild(0).GetChild(i).FindChild("TAKE").GetComponent<Button>();
            take.interactable = true;
            take.transform.GetChild(0).GetComponent<Text>().text = "Выбрать";
            // This is called after the Russian label is written, so it gets that label to work on.
            LanguageMenu.SetChangeButtonText(take.transform.GetChild(0).GetComponent<Text>());
        }
        transform.FindChild("ScollRectCars").GetChild(0).GetChild(carId).FindChild("TAKE").GetComponent<Button>().interactable = false;
        transform.FindChild("ScollRectCars").GetChild(0).GetChild(carId).FindChild("TAKE").GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text = "Текущая";
        LanguageMenu.SetChangeButtonText(transform.FindChild("ScollRectCars").GetChild(0).GetChild(carId).FindChild("TAKE").GetComponent<Button>().transform.GetChild(0).GetComponent<Text>());
    }



    /// <summary>
    /// Открытие детальной панели тюнинга
    /// </summary>
    /// <param name="carId">Тюнингуемая машина</param>
    public void OpenTuningPanel(int carId)
    {
        // The level bars are read from storage here, so reopening the panel shows saved progress
        // even if the scene was reloaded.
        string[] carforT = PlayerPrefs.GetString("Tuning" + carId).Split(del);
        //Отображение текущего уровня улучшения (полоса прогресса)
        //---------------------------------------------------
        if ((int.Parse(carforT[0])) > 0)
        {
            detailsPanel.GetChild(0).Find("Motor").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[(int.Parse(carforT[0])) - 1];
        }
        else { detailsPanel.GetChild(0).Find("Motor").GetChild(0).GetComponent<Image>().fillAmount = 0.1f; }
        //---------------------------------------------------
        if ((int.Parse(carforT[1])) > 0)
        {
            detailsPanel.GetChild(0).Find("transmission").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[(int.Parse(carforT[1])) - 1];
        }
        else { detailsPanel.GetChild(0).Find("transmission").GetChild(0).GetComponent<Image>().fillAmount = 0.1f; }
        //---------------------------------------------------
        if ((int.Parse(carforT[2])) > 0)
        {
            detailsPanel.GetChild(0).Find("brake").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[(int.Parse(carforT[2])) - 1];
        }
        else { detailsPanel.GetChild(0).Find("brake").GetChild(0).GetComponent<Image>().fillAmount = 0.1f; }
        //---------------------------------------------------
        if ((int.Parse(carforT[3])) > 0)
        {
            detailsPanel.GetChild(0).Find("nitro").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[(int.Parse(carforT[3])) - 1];
        }
        else { detailsPanel.GetChild(0).Find("nitro").GetChild(0).GetComponent<Image>().fillAmount = 0.1f; }
        //---------------------------------------------------
        if ((int.Parse(carforT[4])) > 0)
        {
            detailsPanel.GetChild(0).Find("benzino").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[(int.Parse(carforT[4])) - 1];
        }
        else { detailsPanel.GetChild(0).Find("benzino").GetChild(0).GetComponent<Image>().fillAmount = 0.1f; }
        //---------------------------------------------------
        if ((int.Parse(carforT[5])) > 0)
        {
            detailsPanel.GetChild(0).Find("tire").GetChild(0).GetComponent<Image>().fillAmount = tuningProgress[(int.Parse(carforT[5])) - 1];
        }
        else { detailsPanel.GetChild(0).Find("tire").GetChild(0).GetComponent<Image>().fillAmount = 0.1f; }
        //---------------------------------------------------
        //Обновляем стоимость улучшения
        CostUpdate(carforT);
        //Закрываем панель с машинами, открываем детальную панель для текущей машины
        carsPanel.gameObject.SetActive(false);
        // tuningingCar is set last, after the panel is shown, so later TuningCar calls apply to
        // this carId.
        detailsPanel.gameObject.SetActive(true);
        //Запоминаем текущую машину в специальную переменную - необходима для перекрёстных действий с будущими методами
        tuningingCar = carId;
    }

}
