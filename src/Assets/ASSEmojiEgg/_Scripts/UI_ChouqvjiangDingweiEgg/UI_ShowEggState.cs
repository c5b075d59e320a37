/*
 * On Start, refreshes the linked lottery panel's egg markers, unlocks the start page return
 * control and hides its background. A static Instance is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShowEggState : MonoBehaviour
{
    public static UI_ShowEggState Instance = null;
    public UI_EggLotteryManage m_EggManage;
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    private void Start()
    {
            ShowEgg();
    }


    public void ShowEgg()
    {
        if (m_EggManage != null)
        {
            m_EggManage.ShowEggState();
        }
        if (UI_StartPage.Instence != null)
        {
            UI_StartPage.Instence.CanClickReturn = true;
            UI_StartPage.Instence.ReturnBgObj.SetActive(false);
        }
    }
}
