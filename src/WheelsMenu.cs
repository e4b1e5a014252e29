using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Этот класс окрашивает колёса машинки в цвет её корпуса
/// </summary>
public class WheelsMenu : MonoBehaviour {

    public Image carImg;      //Картинка текущей активной машинки (для обновления цветов колёсиков)
    Image img;                //Колёсико машинки
    // Use this for initialization
    void Start () {
        // This needs an Image on the same object. The wheel is tinted, not replaced.
        img = gameObject.GetComponent<Image>();     //Получение картинки колёсика машинки
    }
    // Просчитываем необходимость покраски колёс ПОСЛЕ всех скриптов управления машинами, для корректного обновления
    void LateUpdate()
    {
        img.color = carImg.color;                  //Изменяем цвет колёс на цвет корпуса машины
    }
}
