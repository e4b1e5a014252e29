using UnityEngine;

/// <summary>
/// The light repeats a nine second cycle: red for 3 s, red plus yellow for 1.5 s, green for 3 s,
/// then yellow alone for 1.5 s.
/// </summary>
public class TrafficLight : MonoBehaviour {
    SpriteRenderer red;     //Красный цвет
    SpriteRenderer yellow;  //Желтый цвет
    SpriteRenderer green;   //Зеленый цвет
    /// <summary>
    /// Cars may go during green and the yellow after it. They must stop during red and red plus
    /// yellow.
    /// </summary>
    public bool isCanToGo = true;   //"Можем ли ехать" - Переменная, отображающая скорость машин в зависимости от сигнала светофора
    // Use this for initialization
    void Awake () {
        // The children must stay in the order Red, Yellow, Green, because they are found by index
        // and not by name.
        red  = transform.GetChild(0).GetComponent<SpriteRenderer>();        //Child "Red"
        yellow = transform.GetChild(1).GetComponent<SpriteRenderer>();      //Child "Yellow"
        green = transform.GetChild(2).GetComponent<SpriteRenderer>();       //Child "Green"

        yellow.color = Color.black;     //Гасим желтый
        green.color = Color.black;      //Гасим зеленый

        Red();                //Включаем красный цвет - основной цикл светофора
    }
    /// <summary>
    /// Включение красного
    /// </summary>
    void Red()
    {
        red.color = Color.red;      //Включаем красный
        yellow.color = Color.black;       //Выключаем жёлтый
        // Invoke finds the method by its string name, so renaming Red, RedToYellow, Green or
        // GreenToYellow stops the cycle without a compile error.
        Invoke("RedToYellow", 3f);        //Включаем жёлтый через 3 сек
        isCanToGo = false;
    }
    /// <summary>
    /// Включение жёлтого от красного
    /// </summary>
    void RedToYellow()
    {
        yellow.color = Color.yellow;    //Включаем желтый       
        Invoke("Green", 1.5f);           //Через 1.5 сек включаем зелёный
    }
    /// <summary>
    /// Включение зелёного
    /// </summary>
    void Green()
    {
        red.color = Color.black;            //Выключаем красный
        yellow.color = Color.black;         //Выключаем желтый
        green.color = Color.green;          //Включаем зеленый
        Invoke("GreenToYellow", 3f);        //Включаем жёлтый через 3 секунды
        isCanToGo = true;
    }
    /// <summary>
    /// Включение жёлтого
    /// </summary>
    void GreenToYellow()
    {
        yellow.color = Color.yellow;        //Включаем желтый
        green.color = Color.black;          //Выключаем зелёный
        Invoke("Red", 1.5f);                //Через 1.5 сек включаем красный
    }
}
