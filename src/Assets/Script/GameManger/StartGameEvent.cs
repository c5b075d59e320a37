/*
 * Greys the start text and sets sprite 3 while StartImage is pressed, and restores white text and
 * sprite 2 on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StartGameEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    string text;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Cached on press so the release handler rebuilds the same text.
        text = UI_StartPage.Instence.StartGameStr;
        if (eventData.pointerCurrentRaycast.gameObject.name == "StartImage")
        {           
            UI_StartPage.Instence.StartGameText.text = "<color=#d6d6d6ff>" + text + "</color>";
            UI_StartPage.Instence.SetStartImageSprite(3);
        }
       
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        // Checks the object first pressed rather than the one now under the pointer, so the image
        // still resets if the pointer moved off it.
        if (eventData.pointerPressRaycast.gameObject.name == "StartImage")
        {
            UI_StartPage.Instence.SetStartImageSprite(2);
            UI_StartPage.Instence.StartGameText.text = "<color=#ffffffff>" + text + "</color>";
        }
    }

}
