/*
 * Runs the role shop carousel: horizontal drags move the centred role ID between 1 and 10, play a
 * matching timeline through PlayableDirectorBO and refresh the buy area. RefreshStateBuyBtn reads
 * the role's unlock rule from LoadGameConfigDB, chooses which lock or owned panels to show and
 * stores the price in needCount, which ClickCoinBug then spends. Buying or unlocking saves the
 * role through PlayerWinningEggDAO, and RefreshState makes each Panel_Shop_RoleItem redraw itself.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Panel_Shop_RoleWindow : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject LevelLock;
    public GameObject CoinLock;
    public GameObject NotCanBug;
    public GameObject ArlHave;
    public Text LevelUnlockText;
    public Text CoinUnlockText;
    public Text AlrHaveText;
    public string DirctionStr;
    /// <summary>
    /// The role currently in the centre of the carousel, kept in 1..10 by OnEndDrag; every buy and
    /// unlock acts on it.
    /// </summary>
    private int CurrentCenterID = 1;
    public Text CoinText;
    public static Panel_Shop_RoleWindow Instence = null;

    public float m_BeginMousePosX;
    private int CurrentCenterIDLast = 1;
    public bool m_IsRightToLeft;
    public List<Panel_Shop_RoleItem> m_RoleItemList = new List<Panel_Shop_RoleItem>();
    public Transform m_ContentTable;
    public Transform m_BtnDefaultBig;
    public Text m_BtnBuyText;
    public Image m_GoldRMBIcon;
    public float m_GoldRMBIconPosX1 = 94f;
    public float m_GoldRMBIconPosX2;
    
    public GameEggConditionEnum gameEggConditionEnum;
    public ShowBtnBuyTextEnum showBtnBuyTextEnum;
    
    public enum ShowBtnBuyTextEnum
    {
        /// <summary>
        /// 不能购买
        /// </summary>
        NotEnough = 0,
        /// <summary>
        /// 可以购买
        /// </summary>
        CanBePurchased = 1,
        /// <summary>
        /// 已经购买
        /// </summary>
        AlreadyPurchased = 2,
    }
    void Awake()
    {
        Instence = this;
    }
    void Start()
    {
        DefaultRoleListState();
        RefreshStateBuyBtn();
        RefreshState();
        UpdateCoinText();
    }
    StringBuilder s = new StringBuilder();
    /// <summary>
    /// The price used by ClickCoinBug; it starts at 100 and is replaced by the current role's
    /// NeedCount whenever RefreshStateBuyBtn runs for a role not yet owned.
    /// </summary>
    int needCount = 100;

    public void OnDown_BtnBuy()
    {
        Debug.LogFormat("{0} on down", Time.time);
        if (VoiceContorller.Instence != null)
        {
        }
    }

    void DefaultRoleListState()
    {
        if (m_BtnDefaultBig != null)
        {
            RectTransform rt = m_BtnDefaultBig.GetComponent<RectTransform>();
            rt.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        }
    }

    void RefreshState()
    {
        for (int i = 0; i < m_RoleItemList.Count; i++)
        {
            Panel_Shop_RoleItem item = m_RoleItemList[i];
            if (item != null)
            {
                item.ShowState();
            }
        }
    }

    public void UpdateCoinText()
    {
        CoinText.text = PlayerAccountDB.CurrentCoin.ToString();
    }
    /// <summary>
    /// 点击购买Ta
    /// </summary>
    public void ClickCoinBug()
    {
        // This uses needCount from the last RefreshStateBuyBtn, so it must follow a refresh for
        // the current role; with too few coins nothing happens.
        if (PlayerAccountDB.CurrentCoin >= needCount)
        {
            if (VoiceContorller.Instence != null)
            {
                VoiceContorller.Instence.PlayAudioClip(0);
            }
            PlayerAccountDB.AddCurrentCoin(-needCount);
            PlayerWinningEggDAO.Instance.Save_WinningEgg(CurrentCenterID);
            UpdateCoinText();
            //刷新UI游戏中的蛋
            UI_Game.Instance.SetAllCoinText();

            //没有进入过游戏 提示引导
            if (PlayerFightInfoDAO.Instance.Get_EnterGameState() == 0)
            {
                // Get_EnterGameState stays 0 until the first game entry is saved, so a purchase
                // made before ever playing starts the guide animation and mask.
                UI_StartPage.Instence.FirstStartGame_Animator.Play("YingDao_1");
                UI_StartPage.Instence.ShowZhezhao(5);
            }
            // Refreshing after the save makes the owned panel appear and the shop items redraw;
            // the purchase is then reported with the role ID as text.
            RefreshStateBuyBtn();
            RefreshState();
            UmengAnalytics.Instence.AnalyticsBuy(CurrentCenterID + "", needCount);
        }
    }
    public void On_ClickLevel()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayAudioClip(0);
        }
        // Saves the centred role as owned directly, with no coin deduction, then refreshes the buy
        // area and the items.
        PlayerWinningEggDAO.Instance.Save_WinningEgg(CurrentCenterID);
        RefreshStateBuyBtn();
        RefreshState();
    }
    public void RefreshStateBuyBtn()
    {
        UpdateCoinText();
        // Owned means the ID is in the saved egg list; owned roles show only ArlHave with an
        // "owned" label, and Language 0 selects the Chinese text.
        bool IsHaveBuy = PlayerWinningEggDAO.Instance.GetWinningEgg().Contains(CurrentCenterID);
        if (IsHaveBuy)
        {
            ArlHave.SetActive(true);
            LevelLock.SetActive(false);
            CoinLock.SetActive(false);
            NotCanBug.SetActive(false);
            if (PlayerAccountDB.Language == 0)
            {
                DirctionStr = "已拥有";
            }
            else
            {
                DirctionStr = "Purchased";
            }
        }
        else
        {
            GameEggDataTableInfo one = LoadGameConfigDB.Instance.GetGameEggDataTableInfo(CurrentCenterID);
            needCount = one.NeedCount;
            // Coin roles show CoinLock, adding NotCanBug when coins are short; level roles show
            // LevelLock, adding NotCanBug when BestLevel is below NeedCount. Example: NeedCount 5
            // with BestLevel 3 shows LevelLock and NotCanBug with the text "Level 5 Unlock".
            if (one.m_GameEggConditionEnum == GameEggConditionEnum.Coin)
            {
                //钱数
                if (one.NeedCount <= PlayerAccountDB.CurrentCoin)
                {
                    ArlHave.SetActive(false);
                    LevelLock.SetActive(false);
                    CoinLock.SetActive(true);
                    NotCanBug.SetActive(false);
                }
                else
                {
                    ArlHave.SetActive(false);
                    LevelLock.SetActive(false);
                    CoinLock.SetActive(true);
                    NotCanBug.SetActive(true);
                }
                DirctionStr = one.NeedCount.ToString();
            }
            else
            {
                //关卡
                if (one.NeedCount <= PlayerAccountDB.BestLevel)
                {
                    ArlHave.SetActive(false);
                    LevelLock.SetActive(true);
                    CoinLock.SetActive(false);
                    NotCanBug.SetActive(false);
                }
                else
                {
                    ArlHave.SetActive(false);
                    LevelLock.SetActive(true);
                    CoinLock.SetActive(false);
                    NotCanBug.SetActive(true);
                }

                if (PlayerAccountDB.Language == 0)
                {
                    DirctionStr = "第 " + one.NeedCount + " 关解锁";
                }
                else
                {
                    DirctionStr = "Level " + one.NeedCount + " Unlock";
                }
            }
        }
        LevelUnlockText.text = DirctionStr;
        CoinUnlockText.text = DirctionStr;
        AlrHaveText.text = DirctionStr;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        m_BeginMousePosX = Input.mousePosition.x;
    }
    public void OnDrag(PointerEventData eventData)
    {
        // Direction comes from movement since the previous drag event, so only the last movement
        // before release decides the swipe.
        float dirVal = Input.mousePosition.x - m_BeginMousePosX;
        if (dirVal > 0)
        {
            m_IsRightToLeft = false;
        }
        else
        {
            m_IsRightToLeft = true;
        }
        m_BeginMousePosX = Input.mousePosition.x;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Only drags that began on an object named "Drag" change the role; any other swipe is
        // ignored.
        if (eventData.pointerPressRaycast.gameObject.name.Equals("Drag"))
        {
            //向左就是加   向右就是减
            if (m_IsRightToLeft == true)
            {
                // A leftward swipe moves to the next ID and a rightward one to the previous, each
                // clamped to 1..10.
                CurrentCenterID = CurrentCenterID + 1;
                if (CurrentCenterID > 10)
                {
                    CurrentCenterID = 10;
                }
            }

            else
            {
                CurrentCenterID = CurrentCenterID - 1;
                if (CurrentCenterID < 1)
                {
                    CurrentCenterID = 1;
                }
            }

            // The timeline ID is the previous and new IDs written one after the other: 1 to 2
            // gives "12", 9 to 10 gives "910", and swiping past 10 gives "1010".
            s = new StringBuilder();
            s.Append(CurrentCenterIDLast);
            s.Append(CurrentCenterID);
            CurrentCenterIDLast = CurrentCenterID;

            if (PlayableDirectorBO.Instance != null)
            {
                PlayableDirectorBO.Instance.PlayShopRoleList(m_IsRightToLeft, s.ToString(), CurrentCenterID);
            }
            RefreshStateBuyBtn();
        }
    }
}
