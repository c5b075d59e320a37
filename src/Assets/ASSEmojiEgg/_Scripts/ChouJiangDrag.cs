/*
 * Lets the player drag the egg background strip sideways, within limits chosen from the screen's
 * aspect ratio. Start records the strip's starting position and picks the limits. Each drag event
 * then moves the strip by the pointer's x change since the previous event and clamps the result.
 * Dragging works only while the start page allows returning and the press began on an object named
 * Drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class ChouJiangDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static ChouJiangDrag Instence;

    public Transform EggBgDragToMove;

    public Vector3 StartPst;
    private Vector3 MouseStartPst;



    private float LeftMax;
    /// <summary>
    /// GetScreenSize replaces this -720 initializer in Start.
    /// </summary>
    private float RightMax = -720f;
    private float Dis;
    private float Width;
    private float Height;
    // Use this for initialization
    void Start()
    {
        Debug.Log(this.gameObject.name);
        StartPst = EggBgDragToMove.transform.localPosition;
        GetScreenSize();
    }


    public void GetScreenSize()
    {
        Width = Screen.width;
        Height = Screen.height;
        // Height over width is rounded to one decimal. For example, 2048 high by 1536 wide gives
        // 1.33, which rounds to 1.3 and selects the 180/-350 limits; other ratios get 300/-450.
        var ratio = (float)Math.Round(Height / Width, 1);
        if (ratio == 2)
        {
            LeftMax = 300;
            RightMax = -450;

        }//其中2340， 1080为正常值
        else if (ratio == 1.3f)
        {
            LeftMax = 180;
            RightMax = -350;
        }//其中2048， 1536为正常值
        else
        {
            LeftMax = 300;
            RightMax = -450;
        }

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (UI_StartPage.Instence != null && UI_StartPage.Instence.CanClickReturn == true)
        {
            if (eventData.pointerPressRaycast.gameObject.name.Equals("Drag"))
            {
                MouseStartPst = Input.mousePosition;
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (UI_StartPage.Instence != null && UI_StartPage.Instence.CanClickReturn == true)
        {
            if (eventData.pointerPressRaycast.gameObject.name.Equals("Drag"))
            {
                Dis = Input.mousePosition.x - MouseStartPst.x;
                // Moving the start point on each event makes Dis the movement since the previous
                // event only, not since the drag began.
                MouseStartPst = Input.mousePosition;
                EggBgDragToMove.transform.localPosition += new Vector3(Dis, 0, 0);
                // Clamping also puts y and z back to their starting values.
                if (EggBgDragToMove.transform.localPosition.x > LeftMax)
                {
                    EggBgDragToMove.transform.localPosition = new Vector3(LeftMax, StartPst.y, StartPst.z);
                }
                else if (EggBgDragToMove.transform.localPosition.x < RightMax)
                {
                    EggBgDragToMove.transform.localPosition = new Vector3(RightMax, StartPst.y, StartPst.z);
                }
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }
}
