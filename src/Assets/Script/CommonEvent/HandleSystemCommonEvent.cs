/*
 * Debug harness that tests game data and events from the keyboard. On start it sets the target
 * frame rate from AppConfig and grants one free lottery chance if that has not been done yet. Each
 * frame, Update checks the function keys and the number keys 1, 2, 3 and 5. Some keys advance
 * PlayerAccountDB's current level and inspect that level's difficulty row. Others build egg lists,
 * send fight events through SendCommonEvent, save winning eggs, wipe saved data or sample the egg
 * probability tables, and the results are logged.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class HandleSystemCommonEvent : MonoBehaviour
{
    /// <summary>
    /// Position fed into GetEggPosition on F1, then replaced by the first entry of mLastPosList, so
    /// each press builds on the previous result.
    /// </summary>
    int mCurrentPos;

    /// <summary>
    /// Tallies from the Alpha3 sampling; they keep growing across presses and are never reset here.
    /// </summary>
    public int m_LittleYellowChickenCount;
    public int m_ColorEggCount;

    /// <summary>
    /// Egg ID stored as a winning egg when F7 is pressed.
    /// </summary>
    public int m_EggID = 9;
    public int score = 90;

    List<int> mLastPosList = new List<int>();

    int m_IOSFrame = 30;
    int m_PCFrame = 600;

    public int m_DieCount = 1;


    /// <summary>
    /// Reads the configured rate before SetFPS applies it, so the field initializer value of 30
    /// only lasts until Start.
    /// </summary>
    void Start()
    {
        m_IOSFrame = AppConfig.TargetFrameRateIOS;
        SetFPS();
        AddCount();
    }
    /// <summary>
    /// The DAO clears run first, then PlayerPrefs.DeleteAll removes every key, including language,
    /// coins, best level and the comment date kept by PlayerAccountDB.
    /// </summary>
    public void On_StartGameClearData_Click()
    {
        PlayerEggCardDAO.Instance.ClearAll();
        PlayerWinningEggDAO.Instance.Clear();
        PlayerFightInfoDAO.Instance.Clear_FirstEnterGame();
        PlayerPrefs.DeleteAll();
        Debug.Log("clear ok");
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Starts ticking immediately and then once per second until ShowLookADTime_1 cancels itself.
    /// </summary>
    void ShowLookADTime()
    {
        InvokeRepeating("ShowLookADTime_1", 0, 1f);
    }
    /// <summary>
    /// Each tick decrements PlayerAccountDB's ad countdown and logs it as minutes:seconds without
    /// zero padding, for example 65 gives "1:5". Once the count goes below zero the repeat is
    /// cancelled.
    /// </summary>
    void ShowLookADTime_1()
    {
        int currentSeconds = PlayerAccountDB.CountDownLookADCurrentSeconds();
        if (currentSeconds < 0)
        {
            CancelInvoke("ShowLookADTime_1");
            Debug.LogWarning("no time.");
            return;
        }

        int fMinute = currentSeconds / 60;
        int fSecond = currentSeconds % 60;
        string current_LookADtokenString = string.Format("{0}:{1}", fMinute, fSecond);
        Debug.LogWarning(current_LookADtokenString);
    }


    /// <summary>
    /// Grants one lottery chance only when the timer reports at least one opportunity and the saved
    /// give count is still 0. Saving 1 afterwards keeps this from repeating on later starts until
    /// that record is cleared.
    /// </summary>
    void AddCount()
    {
        if (PlayerTimeCtrl.Instace.AddNLotteryOpportunities() > 0)
        {
            if (PlayerFightInfoDAO.Instance.Get_KeyGiveCount() == 0)
            {
                PlayerAccountDB.AddLotteryCount(1);
                PlayerFightInfoDAO.Instance.Save_KeyGiveCount(1);
            }
        }
    }

    void SetFPS()
    {
        Application.targetFrameRate = m_IOSFrame;
    }

    /// <summary>
    /// Every key is tested on its own with GetKeyDown, so each action fires once per press, and
    /// several can fire in the same frame.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            // Advancing first means the difficulty row read next belongs to the new level. The log
            // then indexes lst[0..2] and mLastPosList[0], so those lists need three entries and
            // one entry.
            PlayerAccountDB.AddToCurrentAutoID(1);
            DifficultyDataTableInfo info = PlayerAccountDB.GetDifficultyInfo();
            List<int> lst = info.GetEggPosition(mCurrentPos, mLastPosList);
            mCurrentPos = mLastPosList[0];

            Debug.LogFormat("{0} > id:{1} Score:{2}  Current蛋的位置:{3},{4},{5}", Time.time, info.AutoID, 0, lst[0], lst[1], lst[2]);
        }

        if (Input.GetKeyDown(KeyCode.F2))
        {
            // Same level advance as F1, but here the eggs for the new row are broadcast as a
            // CreateEgg fight event.
            PlayerAccountDB.AddToCurrentAutoID(1);
            DifficultyDataTableInfo info = PlayerAccountDB.GetDifficultyInfo();
            PlayerAccountDB.SendEvent_CreateEgg(info);
            Debug.LogFormat("{0} > id:{1} Egg Count:{2} ", Time.time, info.AutoID, info.ShowEggPositionList.Count);
        }
        if (Input.GetKeyDown(KeyCode.F3))
        {
            PlayerAccountDB.AddToCurrentAutoID(1);
            DifficultyDataTableInfo info = PlayerAccountDB.GetDifficultyInfo();
            Debug.LogFormat("{0} > id:{1} ShowEggPositionList:{2} ", Time.time, info.AutoID, info.ShowEggPositionList.Count);

        }

        if (Input.GetKeyDown(KeyCode.F4))
        {
            // Positions are computed for the right side; the log reads three entries from
            // EggPositionList.
            EggInfo item = PlayerAccountDB.GetEggInfo(true);
            Debug.LogFormat("{0} ID:{1} DashBoardEggCount:{2} Pos:{3},{4},{5}",
                Time.time,
                item.ID,
                item.DashBoardEggCount,
                item.EggPositionList[0]
                , item.EggPositionList[1]
                , item.EggPositionList[2]);
        }

        if (Input.GetKeyDown(KeyCode.F5))
        {
            // F5 and F6 differ only in the animation ID the listeners are asked to play (11 or
            // 12).
            EventFightInfo info = new EventFightInfo();
            info.CMD = EnumFightCMD.PlayEggAnimation;
            info.EggAnimationID = 11;
            SendCommonEvent.Instance.SendEvent_GameFight(info);
        }

        if (Input.GetKeyDown(KeyCode.F6))
        {
            EventFightInfo info = new EventFightInfo();
            info.CMD = EnumFightCMD.PlayEggAnimation;
            info.EggAnimationID = 12;
            SendCommonEvent.Instance.SendEvent_GameFight(info);
        }

        if (Input.GetKeyDown(KeyCode.F7))
        {
            List<int> lstWiningEgg = PlayerWinningEggDAO.Instance.Save_WinningEgg(m_EggID);
            string NewWindingEggs = PlayerWinningEggDAO.Instance.GetTxtByList(lstWiningEgg);
            Debug.Log(NewWindingEggs);
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            On_StartGameClearData_Click();
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            PlayerAccountDB.AddLotteryCount(1);
            Debug.LogFormat("LotteryCount:{0}", PlayerAccountDB.LotteryCount);
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            // Draws 100 egg types; index 0 counts as a little yellow chicken, any other index as a
            // coloured egg.
            for (int i = 0; i < 100; i++)
            {
                int itemIndex = PlayerWinningEggProbability.Instance.GetEggTypeRandomIndex();
                if (itemIndex == 0)
                {
                    m_LittleYellowChickenCount++;
                }
                else
                {
                    m_ColorEggCount++;
                }
            }
            Debug.LogFormat("Count={0} coloregg:{1}", m_LittleYellowChickenCount, m_ColorEggCount);
        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            // Picks one egg from the full prefab list with the top-egg random rule and logs its
            // ID.
            List<EggInfo> lst = LoadGameConfigDB.Instance.GetEggPrefabList();
            EggInfo info = PlayerWinningEggProbability.Instance.GetTopEggRandom(lst);
            Debug.LogFormat("{0} ok.egg id:{1}", Time.time, info.ID);
        }
    }
}
