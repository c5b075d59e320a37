/*
 * Shows one role slot in the shop as owned or locked. Start copies the unlock condition, need
 * count and score for RoleID from LoadGameConfigDB, then ShowState checks whether RoleID is in the
 * owned egg list from PlayerWinningEggDAO.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Panel_Shop_RoleItem : MonoBehaviour
{
    public Image m_Icon;
    public int RoleID = 1;
    public GameEggConditionEnum m_GameEggConditionEnum;
    public int NeedCount = 10;
    public int Score;
    GameEggDataTableInfo info = new GameEggDataTableInfo();
    public GameObject ScoreBg;
    public Text ScoreText;
    private List<int> lockList = new List<int>();
    private void Start()
    {
        info = LoadGameConfigDB.Instance.GetGameEggDataTableInfo(RoleID);
        m_GameEggConditionEnum = info.m_GameEggConditionEnum;
        NeedCount = info.NeedCount;
        Score = info.Score;
        ShowState();
    }
    public void ShowState()
    {
        lockList = PlayerWinningEggDAO.Instance.GetWinningEgg();
        // Owned roles get a white icon with their score shown; others are grayed with the score
        // hidden. Panel_Shop_RoleWindow calls this again after each purchase or unlock.
        if (lockList.Contains(RoleID))
        {
            HideLock();
        }
        else
        {
            ShowLock();
        }
    }
    void ShowLock()
    {
        if (m_Icon != null)
        {
            m_Icon.color = Color.gray;
            ScoreBg.SetActive(false);
        }
    }

    void HideLock()
    {
        if (m_Icon != null)
        {
            m_Icon.color = Color.white;
            ScoreBg.SetActive(true);
            ScoreText.text = Score.ToString();
        }
    }
}
