/*
 * Sends presses on the object named GoBtn to GameController.ClickGoBtn and moves the button from y
 * 30 to y 15 while it is held, back up on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GoBtnEvent : MonoBehaviour, IPointerDownHandler,IPointerUpHandler
{
	void Start () 
	{
	
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        // Uses the object first pressed, so the up handler below checks the same object.
        if(eventData.pointerPressRaycast.gameObject.name == "GoBtn")
        {
            GameController.Instence.ClickGoBtn();
            transform.localPosition = new Vector3(-3, 15, 0);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
       
        if (eventData.pointerPressRaycast.gameObject.name == "GoBtn")
        {
            transform.localPosition = new Vector3(-3,30, 0);
        }

    }
}
