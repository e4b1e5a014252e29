using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Педаль (газ или тормоз): нажата, пока палец на кнопке.
/// </summary>
public class CarControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool clickedIs = false;

    public void OnPointerDown(PointerEventData eventData)
    {
        clickedIs = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        clickedIs = false;
    }
}
