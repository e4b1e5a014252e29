using UnityEngine;
//Данный скрипт необходим для корректного расположения и отображения элемента "BridgeTime" (подвижные платформы)
public class bridgeTime : MonoBehaviour {
    /// <summary>
    /// true gives an arch that rises to the middle. false gives a dip that sinks to the middle.
    /// </summary>
    public bool UpperBridge;        //Флаг для его подвижности (подвижен ли)
    public int countImpair;         //Нечетное количество объектов в элементе "BridgeTime"
    private float offsetX = 0.176f; //Дистанция в единицах между элементами субэлементов элемента "BridgeTime"
    private float offsetY = 0.02f;  //Шаг между элементами субэлементов элемента "BridgeTime"
    GameObject pieceOfBridge;       //Объект-родитель
    GameObject[] bridge;            //Субэлементы
    // Use this for initialization
    void Start () {
        // The array holds the original piece plus countImpair clones.
        bridge = new GameObject[countImpair + 1];       //Получаем нечетное количество объектов, добавляя 1 (для чета)
        pieceOfBridge = transform.GetChild(0).gameObject;   //Получаем объект - родитель
        bridge[0] = pieceOfBridge;                          //Добавляем в массив всех объектов
        for (int i = 0; i < countImpair; i++)   //Цикл расставляет объекты в нужных позициях
        {
            // Clones share the parent and start from the original's y. offsetX grows by 0.176 each
            // time, so clone k sits at x+0.176·k.
            GameObject helper = Instantiate(pieceOfBridge, transform);    //Создаём объект-помощник
            helper.transform.localPosition = new Vector3(pieceOfBridge.transform.localPosition.x + offsetX, pieceOfBridge.transform.localPosition.y);    //Ставим его в позицию - смещаемся по оси Х
            bridge[i + 1] = helper; //Добавляем элемент в массив
            offsetX += 0.176f;      //Увеличиваем смещение
        }
        // Integer division: a countImpair of 5 gives 2.
        int iter = countImpair / 2; //Получаем количество итераций
        print(iter);
        if (UpperBridge)     //Проверяем, поднимающийся ли у нас получается элемент
        {
            // The loop stops before the last element, which keeps the base height. With
            // countImpair 5 and UpperBridge set, the y offsets are 0, .02, .04, .04, .02, 0.
            for (int i = 1; i < bridge.Length - 1; i++)
            {
                if (i <= iter)
                {
                    //Смещаем по оси Y на 0.02f - получаем, что каждый элемент выше предыдущего, пока не достигнем центрального
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y + offsetY);
                }
                else if (i == iter + 1)     //Сохраняем позицию предыдущего
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y);
                }
                else //Если элемент проскочил по индексу середину, ставим его ниже, чем предыдущий
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y - offsetY);
                }
            }
        }
        else     //Аналогично обычному
        {
            // This mirrors the loop above with the signs swapped. With countImpair 5, the offsets
            // are 0, -.02, -.04, -.04, -.02, 0.
            for (int i = 1; i < bridge.Length - 1; i++)
            {
                if (i <= iter)
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y - offsetY);
                }
                else if (i == iter + 1)
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y);
                }
                else
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y + offsetY);
                }
            }
        }
    }
}
