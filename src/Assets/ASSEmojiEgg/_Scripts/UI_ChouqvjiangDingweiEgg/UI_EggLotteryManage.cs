/*
 * Runs the egg lottery panel: it shows the remaining draw count, the per-egg win markers and the
 * overlays that ask for an ad when draws run out. Start wires the lottery button and begins a
 * once-per-second refresh of the count and overlays. A click spends one draw, plays the timeline
 * and polls it every 0.2 s. Once the timeline passes m_ZhongJiangTime, the winning egg is picked,
 * its ID plus one is saved, and the return control unlocks 2.5 s later. Start_1HourCountdown
 * separately updates a countdown label every second until the stored seconds go negative.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public class UI_EggLotteryManage : MonoBehaviour
{
    public static UI_EggLotteryManage Instance = null;

    public Animator m_Animator;
    public Button m_BtnLottery;
    public Text m_TxtDefautLotteryCount;
    public Text m_Text_Chou5CiSongYiCi;
    public Image m_CurrentNewEgg;
    public Transform m_ParentEgg;
    public PlayableDirector m_PlayableDirector;
    public Sprite m_Egg1;

    /// <summary>
    /// Start fills this from every UI_WinEggState under this object, replacing any inspector value.
    /// </summary>
    public UI_WinEggState[] m_WinEggStateArr;
    public List<EggInfo> m_EggPrefabList;
    /// <summary>
    /// Starts at 1 and is set to 0 by On_LotteryClick. When both draws and time are used up,
    /// ShowADFilm shows the state image only while this is above 0.
    /// </summary>
    public int m_LotteryStateDone = 1;
    /// <summary>
    /// The last countdown seconds read from PlayerAccountDB; zero or less means no timed allowance
    /// remains.
    /// </summary>
    public int m_CurrentLookADTime;
    /// <summary>
    /// Timeline time in seconds after which UpdateShowEgg reveals the winning egg.
    /// </summary>
    public double m_ZhongJiangTime=6.1;

    public Transform m_Image_State;
    public void SetCurrentLotteryState(int cmd)
    {
        m_LotteryStateDone = cmd;
    }

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        if (m_BtnLottery != null)
        {
            m_BtnLottery.onClick.RemoveAllListeners();
            m_BtnLottery.onClick.AddListener(On_LotteryClick);
        }
        ShowUICount(PlayerAccountDB.LotteryCount);

        m_WinEggStateArr = this.GetComponentsInChildren<UI_WinEggState>();
        // GetItem uses this only as a null check and reads the list from the config again.
        m_EggPrefabList = LoadGameConfigDB.Instance.m_GameSystemCommonDataTable.EggPrefabList;
        ShowEggState();
        SetCurrentLookADTime();
        ShowLookADTime();
        string defaultStart = "00:00:00";
        ShowCountdown(defaultStart);
        // Uses the start variant, so the ad background opens when neither draws nor timed
        // allowance remain.
        ShowADFilm_strat();
    }
    private void Show_m_Image_State()
    {
        if (m_Image_State != null)
        {
            m_Image_State.gameObject.SetActive(true);
        }
    }
    private void Hide_m_Image_State()
    {
        if (m_Image_State != null)
        {
            m_Image_State.gameObject.SetActive(false);
        }
    }

    void ShowCountdown(string msg)
    {
        if (m_Text_Chou5CiSongYiCi != null)
        {
            m_Text_Chou5CiSongYiCi.text = msg;
        }
    }

    /// <summary>
    /// 计时模式
    /// </summary>
    public void Start_1HourCountdown()
    {
        // The computed countdown is stored first, and ShowLookADTime_2 reads it back through
        // CountDownLookADCurrentSeconds.
        var timeValue = PlayerTimeCtrl.Instace.GetLookADCountdown();
        PlayerAccountDB.Set_LookADCurrentSeconds(timeValue);
        // Cancelling first stops repeated calls from stacking several once-per-second updates.
        CancelInvoke("ShowLookADTime_2");
        InvokeRepeating("ShowLookADTime_2", 0, 1);
    }

    private void ShowLookADTime()
    {
        // Runs at once and then every second; no CancelInvoke in this class stops it.
        InvokeRepeating("ShowLookADTime_1", 0, 1);
    }

    private void ShowLookADTime_1()
    {
        UpdateUI();
        ShowADFilm();
    }

    private void SetCurrentLookADTime()
    {
        m_CurrentLookADTime = PlayerAccountDB.CountDownLookADCurrentSeconds();
    }

    private void ShowLookADTime_2()
    {
        var CurrentLookADTime = 0;
        // On first entry the countdown counts as 0. That formats as 00:00:00 and keeps the repeat
        // running, since only a negative value cancels it.
        if (PlayerFightInfoDAO.Instance.Get_EnterGameState() == 0)
        {
            CurrentLookADTime = 0;
        }
        else
        {
            CurrentLookADTime = PlayerAccountDB.CountDownLookADCurrentSeconds();
        }

        if (CurrentLookADTime < 0)
        {
            string defaultStart = "00:00:00";
            ShowCountdown(defaultStart);
            m_CurrentLookADTime = 0;
            ShowADFilm();
            this.CancelInvoke("ShowLookADTime_2");
            Debug.LogWarning("no time.");
            return;
        }
        m_CurrentLookADTime = CurrentLookADTime;

        // Minutes and seconds are padded to two digits after a fixed 00 hour field. For example,
        // 125 s gives minute 2 and second 5, shown as 00:02:05.
        int minute = CurrentLookADTime / 60;
        int second = CurrentLookADTime % 60;
        string minuteStr = string.Empty;
        if (minute < 10 || second < 10)
        {
            if (minute < 10 && second < 10)
            {
                minuteStr = string.Format("00:0{0}:0{1}", minute, second);
            }
            else if (minute < 10)
            {
                minuteStr = string.Format("00:0{0}:{1}", minute, second);
            }
            else
            {//second<10
                minuteStr = string.Format("00:{0}:0{1}", minute, second);
            }
        }
        else
        {
            minuteStr = string.Format("00:{0}:{1}", minute, second);
        }
        ShowCountdown(minuteStr);
    }

    /// <summary>
    /// 限时限次模式
    /// </summary>
    private void ShowADFilm()
    {
        // This check runs every second. With no draws and no time left, the state image appears
        // only after a draw has happened. With time left it always appears. With draws left it is
        // hidden and the ad background is closed.
        if (PlayerAccountDB.LotteryCount <= 0)
        {
            if (m_CurrentLookADTime <= 0)
            {
                if (m_LotteryStateDone > 0)
                {
                    //已经抽过奖了，但没有次数了。
                    Show_m_Image_State();
                }
            }
            else
            {
                //限次没有，限时有
                Show_m_Image_State();
            }
        }
        else
        {
            //限次有
            UI_StartPage.Instence.ChouquGuangGaoBg.SetActive(false);
            Hide_m_Image_State();
        }
    }

    /// <summary>
    /// 限时限次模式
    /// </summary>
    private void ShowADFilm_strat()
    {
        // Unlike ShowADFilm, the exhausted case here also opens the ad background, so it opens on
        // entry rather than on each refresh.
        if (PlayerAccountDB.LotteryCount <= 0)
        {
            if (m_CurrentLookADTime <= 0)
            {
                //限次没有，限时没有必须要看广告
                UI_StartPage.Instence.ChouquGuangGaoBg.SetActive(true);
                Show_m_Image_State();
            }
            else
            {
                //限次没有，限时有
                Show_m_Image_State();
            }
        }
        else
        {
            //限次有
            UI_StartPage.Instence.ChouquGuangGaoBg.SetActive(false);
            Hide_m_Image_State();
        }
    }

    private void OnEnable()
    {
        // Refreshes the count label each time the panel is turned back on.
        ShowUICount(PlayerAccountDB.LotteryCount);
    }

    internal void PlayHitTheJackpot()
    {
    }

    public void ShowBtn()
    {
        if (m_BtnLottery != null)
        {
            m_BtnLottery.enabled = true;
        }
    }

    public void HideBtn()
    {
    }

    private void SaveWinState(UI_EggLotteryItem item)
    {
    }
    private void HideAllEgg()
    {
    }

    /// <summary>
    /// Returns a blank EggInfo when m_EggPrefabList is null; otherwise PlayerWinningEggProbability
    /// picks from the config list.
    /// </summary>
    private EggInfo GetItem()
    {
        EggInfo obj = new EggInfo();
        if (m_EggPrefabList != null)
        {
            var lst = LoadGameConfigDB.Instance.GetEggPrefabList();
            obj = PlayerWinningEggProbability.Instance.GetTopEggRandom(lst);
        }
        return obj;
    }

    public void On_LotteryClick()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayAudioClip(0);
        }

        // With no draws left, the click only refreshes the overlays; nothing is spent or played.
        if (PlayerAccountDB.LotteryCount <= 0)
        {
            ShowADFilm();
            Debug.LogErrorFormat("{0} 没有抽奖的次数了，请看广告获取!",Time.time);
            return;
        }
        PlayerFightInfoDAO.Instance.Save_KeyGiveCount(0);
        // This is called while the count is still positive, so it closes the ad background and
        // hides the state image before the draw.
        ShowADFilm();

        // Marks the draw as in progress for ShowADFilm.
        SetCurrentLotteryState(0);

        if (OpenTimeLBO.Instance != null)
        {
            OpenTimeLBO.Instance.Show();
        }

        if (m_PlayableDirector != null)
        {
            m_PlayableDirector.Play();
            // Polling starts 1 s after play and repeats every 0.2 s; this is the path that leads
            // to LotteryDone and ShowReturn.
            InvokeRepeating("UpdateShowEgg", 1f, 0.2f);
        }
        ShowEggState_HideScore();
        // The draw is spent after the timeline starts, and the label below shows the lower count.
        PlayerAccountDB.AddLotteryCount(-1);
        if (UI_StartPage.Instence != null)
        {
            // Locks the return control until ShowReturn runs.
            UI_StartPage.Instence.CanClickReturn = false;
            UI_StartPage.Instence.ReturnBgObj.SetActive(true);
        }
        ShowUICount(PlayerAccountDB.LotteryCount);

        HideBtn();
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayAudioClip(1);
        }

    }

    public void ShowReturn()
    {
        UI_StartPage.Instence.ReturnBgObj.SetActive(false);
        UI_StartPage.Instence.ShowZhezhao(5);
        UI_StartPage.Instence.CanClickReturn = true;
    }
    private void ShowUICount(int count)
    {
        if (m_TxtDefautLotteryCount != null)
        {
            // The count is shown in parentheses; for example, 3 becomes (3).
            m_TxtDefautLotteryCount.text = string.Format("({0})", count);
        }
    }

    public void PlayAudio_EggScroll()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayAudioClip(1);
        }
    }
    public double m_LogTime;
    private void UpdateShowEgg()
    {
        if (m_PlayableDirector != null)
        {
            var curTime = m_PlayableDirector.time;
            m_LogTime = curTime;
            // The director's time is in seconds. With the default 6.1, the first poll past 6.1 s
            // reveals the egg, and cancelling here makes the reveal and the save happen once per
            // draw.
            if (curTime > m_ZhongJiangTime)
            {
                if (m_CurrentNewEgg != null)
                {
                    m_CurrentNewEgg.sprite = GetShowEggSprite();
                }
                LotteryDone();
                CancelInvoke("UpdateShowEgg");
            }
        }
    }

    private void LotteryDone()
    {
        // Waits 2.5 s before the return control unlocks.
        Invoke("ShowReturn",2.5f);
    }

    public void ClearCurrentEggSprite()
    {
        m_CurrentNewEgg.sprite = PlayerAccountDB.SystemEmptySprite;//设置成空白的
    }

    public void ShowEggState()
    {
        if (m_WinEggStateArr != null)
        {
            for (int index = 0; index < m_WinEggStateArr.Length; index++)
            {
                var item = m_WinEggStateArr[index];
                item.StartShow();
            }
        }
    }

    /// <summary>
    /// Sets every marker back to its default colour and, unlike ShowEggState, leaves score objects
    /// alone.
    /// </summary>
    public void EggColor_InitGray()
    {
        if (m_WinEggStateArr != null)
        {
            for (int index = 0; index < m_WinEggStateArr.Length; index++)
            {
                var item = m_WinEggStateArr[index];
                item.SetColor_Gray();
            }
        }
    }

    public void ShowEggState_HideScore()
    {
        if (m_WinEggStateArr != null)
        {
            for (int index = 0; index < m_WinEggStateArr.Length; index++)
            {
                var item = m_WinEggStateArr[index];
                
                item.HideScoreGO();
            }
        }
    }

    private Sprite GetShowEggSprite()
    {
        // m_Egg1 is the fallback sprite when no egg info is found.
        Sprite spr = m_Egg1;
        // First entry always gives the configured default egg instead of a random one.
        if (PlayerFightInfoDAO.Instance.Get_EnterGameState() == 0)
        {
            var item = LoadGameConfigDB.Instance.GetDefaultEggInfo();
            if (item != null)
            {
                spr = item.EggIcon;
                // Saved as ID + 1, which UI_WinEggState compares with its m_EggID. For example,
                // egg ID 0 lights the marker whose m_EggID is 1.
                PlayerWinningEggDAO.Instance.Save_WinningEgg(item.ID + 1);
            }
        }
        else
        {  var item = GetItem();
           if (item != null)
           {
               PlayerWinningEggDAO.Instance.Save_WinningEgg(item.ID + 1);
               spr = item.EggIcon;
           }
        }
        return spr;
    }

    private void UpdateUI()
    {
        ShowUICount(PlayerAccountDB.LotteryCount);
    }
}
