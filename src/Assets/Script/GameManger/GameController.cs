/*
 * Runs a timing game: a pointer sweeps back and forth across a ring of egg slots, and each press
 * of Go casts a ray along the pointer to see which slot it hits. FirstLoadInfo and Initialize load
 * the level's difficulty and call ShowLst, which picks an egg, places its one to three targets
 * with RandomPosition and enables their colliders, while LateUpdate turns the pointer toward
 * target every frame. RaysicsRay sends a hit to CastEgg, which scores and then lets ResetTarget
 * move on to the next egg or level, or to GameLose, which ends the round, may start an ad and
 * records new egg cards. Continue resumes after a loss, OneMore restarts from level 1, and other
 * scripts reach the controller through the static Instence.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NSFightEnum;
using DG.Tweening;
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach whichever controller woke last.
    /// </summary>
    public static GameController Instence = null;
    [Tooltip("指针")]
    public Transform ZhiZhenObj;
    [Tooltip("指针")]
    public Image ZhiZhenImage;

    [Tooltip("游戏开始")]
    public bool GameStart;

    [Tooltip("指针加速度")]
    public float addSpeed = 0.1f;
    [Tooltip("指针移动速度")]
    public float turnSpeed;

    /// <summary>
    /// Z angle the pointer turns toward; SetTarget sets it to 5 or -185 according to IsRight.
    /// </summary>
    [Tooltip("当前目标位置")]
    public float target = -192;
    [Tooltip("鸡蛋格子列表")]
    public GameEggRole[] Egglst;
    [Tooltip("鸡蛋格子列表")]
    public BoxCollider[] PrefactBoxLst;

    [Tooltip("这一箱鸡蛋个数")]
    public int CurrentBoxEggCount = 1;
    [Tooltip("上一个位置")]
    public int LastIndex;
    [Tooltip("当前位置")]
    public int index;
    [Tooltip("当局需要点击成功总次数")]
    public int NeedClickMax = 1;
    [Tooltip("点击成功次数")]
    public int SusscesCount;
    [Tooltip("需要点击成功次数")]
    public int NeedClickCount = 1;
    [Tooltip("当前蛋需要点击次数")]
    public int CurrentEggNeedClickCount = 0;
    [Tooltip("当局孵出蛋的个数")]
    public int FinishEggCount = 0;
    [Tooltip("当前分数")]
    public int CurrentScore = 0;
    [Tooltip("暂停")]
    public bool IsStop;
    [Tooltip("主动按下")]
    public bool IsClickCast = false;
    [Tooltip("Go按钮")]
    public Button GoBtn;
    [Tooltip("当局孵化鸡蛋个数")]
    public int CurrentEggCount = 0;
    [Tooltip("按下开始次数")]
    public int ClickCount = 0;
    [Tooltip("当下成功目标")]
    public GameObject CurrentTarget;
    [Tooltip("游戏结束")]
    public bool IsGameOver;
    [Tooltip("上方蛋箱动画")]
    public Animator TopEggShowAnimator;
    [Tooltip("JiaYouJiAnimator")]
    public Animator Jiayou_Animator;
    [Tooltip("双倍分数Animator")]
    public Animator DoubleScoreAnimator;
    [Tooltip("提示JiAnimator")]
    public Animator TiShi_Animator;
    [Tooltip("鸡蛋位置")]
    public List<int> EggPositionLst = new List<int>();
    [Tooltip("开始第一个方向")]
    public bool IsFirst = true;
    [Tooltip("结束页面")]
    public GameObject GameOverPanel;
    [Tooltip("PrefactBg")]
    public GameObject PrefactBg;
    [Tooltip("失败图片ID")]
    public int LastLostId;
    [Tooltip("死亡次数5次清零")]
    public int LoseCount;
    [Tooltip("提示")]
    public GameObject WaringObj;
    [Tooltip("游戏失败")]
    public GameObject LoseGame;
    [Tooltip("通关")]
    public GameObject GameWin;
    [Tooltip("是否通关")]
    public bool IsWin = false;
    [Tooltip("蛋卡")]
    public GameObject[] EggCardList;
    [Tooltip("蛋卡背景")]
    public GameObject[] EggCardBgList;
    [Tooltip("精灵Animator")]
    public Sprite[] SpriteLst;
    [Tooltip("背景音乐")]
    public AudioSource BgMusicAudio;
    public GameObject AddCoinPrefab;
    public Transform FlyCoinPrasent;
    public Transform AllCoinTrans;
    /// <summary>
    /// Losses counted for CanContinue, which offers the continue button only when this is 1; a win
    /// sets it to 2, so the next loss makes it 3 and hides the button.
    /// </summary>
    private int CurrentLostCount;
    public List<int> FinishEggId = new List<int>();
    /// <summary>
    /// Set to the level number on every fifth level and to 5 when a forced ad is shown.
    /// </summary>
    public int LookAdAddCoin;
    /// <summary>
    /// While true, TranformRotate does not schedule IsGameOverShow after a loss.
    /// </summary>
    public bool HavePlayAd;
    void Awake() {
        Instence = this;
    }
    private int mCurrentPos;
    private EnumFightCMD enumFightCMD;
    private float hit;
    private Ray m_AttackRay;
    /// <summary>
    /// RaysicsRay rebuilds this ray on every press, so this one only gives it a starting value.
    /// </summary>
    void Start() {
        m_AttackRay = new Ray(ZhiZhenObj.transform.position, ZhiZhenObj.right);
    }
    /// <summary>
    /// Replaced in Initialize; AddSpeed uses its CursorMoveSpeed as the lowest speed it allows.
    /// </summary>
    DifficultyDataTableInfo Info = new DifficultyDataTableInfo();
    /// <summary>
    /// If no difficulty info comes back, counters stay as they were and no egg is shown.
    /// </summary>
    private void Initialize() {
        Info = PlayerAccountDB.GetDifficultyInfo();
        if(Info != null) {
            //  播放背景音乐
            if (PlayerAccountDB.CurrentAutoID != 1) {
                ChichenFigthCilp.Instence.PlayAudioClip(1);
            }
            turnSpeed = Info.CursorMoveSpeed;
           
            CurrentBoxEggCount = Info.ShowEggCount;
            FinishEggCount = 0;
            SusscesCount = 0;
            // Puts the pointer back at its starting angle.
            ZhiZhenObj.localEulerAngles = new Vector3(180,0,90);
            //  发送日志
            PlayerAccountDB.SendEvent_CreateEgg(Info);

            ShowLst();
        }
    }
    void LateUpdate() {
        ControllerBgMusic();
        TranformRotate();
    }
    /// <summary>
    /// RotateTowards moves at most turnSpeed*deltaTime degrees per frame, e.g. 120 at 60 fps is 2
    /// degrees. Within 1 degree of the target the direction flips and SetTarget picks the other
    /// end, so the pointer swings between 5 and -185. Game over or IsStop halts the sweep and
    /// clears ClickCount, so the next Go press starts it again.
    /// </summary>
    public void TranformRotate() {
        if (GameStart) {
            //  指针移动
            AddSpeed(addSpeed);
            ZhiZhenObj.rotation = Quaternion.RotateTowards(ZhiZhenObj.rotation, Quaternion.Euler(180, 0, target), turnSpeed * Time.deltaTime);
            float angle = Quaternion.Angle(ZhiZhenObj.rotation, Quaternion.Euler(180, 0, target));
            // Checked after the rotation step, so the pointer still moves one frame before being
            // reset.
            if (IsGameOver) {
                ZhiZhenObj.localEulerAngles = new Vector3(180,0,90);
                ClickCount = 0;
                GameStart = false;
                if (!HavePlayAd) {
                    Invoke("IsGameOverShow", 0.5f);
                }
            }
            else if (IsStop) {
                GameStart = false;
                ClickCount = 0;
            }
            else {
                if (angle <= 1) {
                    IsRight = !IsRight;
                    SetTarget();
                }
            }
        }
    }
    public void ControllerBgMusic() {
        if (BgMusicAudio != null) {
            if (IsGameOver) {
                BgMusicAudio.enabled = false;
            }
            else {
                BgMusicAudio.enabled = true;
            }
        }
    }
    [Tooltip("指针右移")]
    public bool IsRight = true;
    /// <summary>
    /// 添加速度
    /// </summary>
    private void AddSpeed(float add) {
        if (ZhiZhenObj.localEulerAngles.z < 260) {
            if (IsRight) {
                turnSpeed -= add;
                if (turnSpeed < Info.CursorMoveSpeed) {
                    turnSpeed = Info.CursorMoveSpeed;
                }
            }
            else {
                turnSpeed += add;
            }
        }
        else if (ZhiZhenObj.localEulerAngles.z > 280) {
            if (IsRight) {
                turnSpeed += add;
            }
            else {
                turnSpeed -= add;
                if (turnSpeed<Info.CursorMoveSpeed)
                {
                    turnSpeed = Info.CursorMoveSpeed;
                }
            }
        }
        else {
            turnSpeed = Info.CursorMoveSpeed;
        }
    }

    public void IsStopFasle()
    {
        IsStop = false;
    }

    /// <summary>
    /// Runs through Invoke by name. A win sets CurrentLostCount to 2, so a later loss hides the
    /// continue button.
    /// </summary>
    public void IsGameOverShow()
    {
        HavePlayAd = false;
      
        if(IsWin)
        {
            GameWin.SetActive(true);
            LoseGame.SetActive(false);
            CurrentLostCount = 2;
        }
        else
        {
            GameWin.SetActive(false);
            LoseGame.SetActive(true);
            VoiceContorller.Instence.PlayAudioClip(5);
        }
        
        GameOverPanel.SetActive(true);
      
        UI_GameOve.Instence.JieSuanScore();
        UI_GameOve.Instence.GameOverShowNew();
    }

    /// <summary>
    /// 点击开始
    /// </summary>
    public void ClickGoBtn() {
        if (!IsGameOver) {
            VoiceContorller.Instence.PlayAudioClip(0);
            if (!IsStop&&GameStart) {
                RaysicsRay();
            }
            if (ClickCount == 0) {
                GameStart = true;
                IsStop = false;
                //  播放提示动画
                UI_Game.Instance.PlayAnimator();
                ClickCount++;
            }
        }
    }
    /// <summary>
    /// 设置鸡蛋位置  1-24
    /// </summary>
    /// <param name="count"></param>
    public void RandomPosition(int count) {
        int add = 3;
        EggPositionLst.Clear();
        if (IsRight) {
            if (count == 1) {
                index = UnityEngine.Random.Range(14, 19);
                EggPositionLst.Add(index);
            }
            else if (count == 2) {
                add = 3;
                index = UnityEngine.Random.Range(14, 16);
                EggPositionLst.Add(index);
                EggPositionLst.Add(index + add);
            }
            else {
                index = UnityEngine.Random.Range(14, 16);
                add = 2;
                EggPositionLst.Add(index);
                EggPositionLst.Add(index + add);
                EggPositionLst.Add(index + add*2+1);
            }
        }
        else {
            if (count == 1) {
                index = UnityEngine.Random.Range(2,8);
                EggPositionLst.Add(index);
            }
            else if (count == 2) {
                add = 3;
                index = UnityEngine.Random.Range(1, 3);
                EggPositionLst.Add(index);
                EggPositionLst.Add(index + add);
            }
            else {
                index = UnityEngine.Random.Range(1, 3);
                add = 2;
                EggPositionLst.Add(index);
                EggPositionLst.Add(index + add);
                EggPositionLst.Add(index + add * 2 + 1);
            }
        }
    }
    EggInfo eggInfo = new EggInfo();
    /// <summary>
    /// Also resets SusscesCount, so each egg's hits are counted from zero.
    /// </summary>
    public void ShowLst() {
        SusscesCount = 0;
        eggInfo = PlayerAccountDB.GetEggInfo(IsRight);
        CurrentEggNeedClickCount = eggInfo.DashBoardEggCount;

        // Pointer sprite 3 for a one-hit egg, sprite 4 otherwise.
        if (CurrentEggNeedClickCount<2)
        {
            ZhiZhenImage.sprite = SpriteLst[3];
        }
        else
        {
            ZhiZhenImage.sprite = SpriteLst[4];
        }
        
        // Slots 0 and 1 now hold this egg's normal and hit sprites, used below and in CastEgg.
        SpriteLst[0] = eggInfo.DashBoardPointer_1;
        SpriteLst[1] = eggInfo.DashBoardPointer_2;
        RandomPosition(CurrentEggNeedClickCount);
        SetTarget();
        // Reads one position per required hit from the list RandomPosition just filled.
        for (int i = 0; i < CurrentEggNeedClickCount; i++) {
            Egglst[EggPositionLst[i]].gameObject.SetActive(true);
            Egglst[EggPositionLst[i]].GetComponent<Image>().sprite = SpriteLst[0];

            if (Egglst[EggPositionLst[i]].m_Animator != null) {
                Egglst[EggPositionLst[i]].m_Animator.Play("ShowLv");
            }
            Egglst[EggPositionLst[i]].GetComponent<BoxCollider>().enabled = true;
            PrefactBoxLst[EggPositionLst[i]].enabled = true;
        }
    }

    /// <summary>
    /// Hides every slot and disables both of its colliders; PrefactBoxLst is indexed alongside
    /// Egglst.
    /// </summary>
    public void SetEggBoxCld()
    {
        for (int i = 0; i < Egglst.Length; i++)
        {
            Egglst[i].gameObject.SetActive(false);
            PrefactBoxLst[i].enabled = false;
            Egglst[i].GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void SetTarget() {
        if (!IsRight) {
            target = 5;
        }
        else {
            target = -185;
        }
    }

    /// <summary>
    /// Does nothing beyond clearing IsClickCast until the current egg has all its hits. Then it
    /// flips side and counts the egg; when the box is done it gives a coin award on levels
    /// divisible by 5, updates the best level, and advances the level, winning after level 35 or
    /// loading the next one.
    /// </summary>
    public void ResetTarget() {
        IsClickCast = false;
        //  最后一个
        if (SusscesCount >= CurrentEggNeedClickCount) {
            IsRight = !IsRight; 
            FinishEggCount++;
            if(FinishEggCount>= CurrentBoxEggCount)
            {
                if(PlayerAccountDB.CurrentAutoID%5==0)
                {
                    CreatAward(Vector3.zero);
                    LookAdAddCoin = PlayerAccountDB.CurrentAutoID;
                }
                if(PlayerAccountDB.CurrentAutoID>PlayerAccountDB.BestLevel)
                {
                    PlayerAccountDB.SetBestLevel(PlayerAccountDB.CurrentAutoID);
                }

                Jiayou_Animator.Play("Ji_JiaYou_Shengli");
                //  等级+1
                PlayerAccountDB.AddToCurrentAutoID(1);
                if (PlayerAccountDB.CurrentAutoID>35) {
                    IsGameOver = true;
                    IsWin = true;
                }
                else {
                    IsWin = false;
                    FirstLoadInfo();
                }
                //  等级数据刷新
                UI_Game.Instance.SetTemperText(PlayerAccountDB.CurrentAutoID.ToString());
            }
            //  没有孵化，继续
            else
            {
                ShowLst();
            }

        }
    }

    /// <summary>
    /// IsStop halts the sweep at once and IsStopFasle clears it 0.5 s later; the pointer then waits
    /// for a Go press because halting cleared GameStart.
    /// </summary>
    public void FirstLoadInfo()
    {
        IsFirst = true;
        IsStop = true;
        IsGameOver = false;
        Invoke("IsStopFasle", 0.5f);
        PlayTopEggShowAnimator(PlayerAccountDB.CurrentAutoID);

        UI_GameOve.Instence.FightPanelAllCoinObj.SetActive(true);
        Initialize();
    }

    /// <summary>
    /// Ray directions are normalized, so the -500 only reverses the pointer's right axis. The ray
    /// reaches 5000 units and hits only the TargetEgg layer. PrefactBox scores double, LoseBox ends
    /// the round, and any other hit is read as a GameEggRole for single score. A miss leaves
    /// IsClickCast unchanged.
    /// </summary>
    public void RaysicsRay()
    {
        
        m_AttackRay = new Ray(ZhiZhenObj.transform.position, ZhiZhenObj.right*(-500));
        RaycastHit hitInfo;
        int layerM = 1 << GetLayerID_Egg();
        if (Physics.Raycast(m_AttackRay, out hitInfo, 5000, layerM)) {
            if (hitInfo.collider != null) {
                IsClickCast = true;
                if (hitInfo.collider.tag == "PrefactBox") {
                    int getId = hitInfo.collider.GetComponent<BoxCollderSet>().BoxId;
                    CastEgg(getId,2);

                    PrefactAnimator(Egglst[getId].transform);
                }              
                else if (hitInfo.collider.tag == "LoseBox") {                   
                    int getId = hitInfo.collider.GetComponent<BoxCollderSet>().BoxId;
                    GameLose(getId);
                }
                else {
                    //  Cast Egg
                    int getId = hitInfo.collider.GetComponent<GameEggRole>().EggId;
                    //  刷新     
                    CastEgg(getId,1);
                }
            }
            else {
                IsClickCast = false;
            }
        }
    }
    private int GetLayerID_Egg() {
        int layerID = LayerMask.NameToLayer("TargetEgg");
        return layerID;
    }

    /// <summary>
    /// ScoreDoudle is the multiplier, e.g. an egg Score of 10 hit on a PrefactBox adds 20. The
    /// slot's colliders are disabled so it can't be hit twice. PlayEggAnimator must run before
    /// ResetTarget, which may call ShowLst and replace eggInfo and SusscesCount.
    /// </summary>
    public void CastEgg(int id,int ScoreDoudle)
    {
        VoiceContorller.Instence.PlayAudioClip(3);
        GameEggRole m_GameEggRole = Egglst[id];
        GameStart = true;
        SusscesCount++;
        m_GameEggRole.GetComponent<Image>().sprite = SpriteLst[1];
        m_GameEggRole.m_Animator.Play("SucceseCast");

        enumFightCMD = EnumFightCMD.PlayEggAnimation;
       
        if(ScoreDoudle ==2)
        {
            DoubleScoreAnimator.Play("ShuZi");
        }
        PlayerAccountDB.AddCurrentTotalScore(eggInfo.Score * ScoreDoudle);
        //  设置分数
      
        UI_Game.Instance.SetScoreText(PlayerAccountDB.CurrentTotalScore);
        Egglst[id].GetComponent<BoxCollider>().enabled = false;
        PrefactBoxLst[id].enabled = false;
        PlayEggAnimator();
        ResetTarget();
    }

    /// <summary>
    /// 游戏失败
    /// </summary>
    public void GameLose(int id)
    {
        UI_GameOve.Instence.ContinueAd.SetActive(true);
        VoiceContorller.Instence.PlayAudioClip(6);
        //  游戏失败
        if (CurrentTarget != null) {
            CurrentTarget.GetComponent<BoxCollider>().enabled = false;
        }
        CurrentLostCount++;
        CanContinue();
        LoseCount = PlayerFightInfoDAO.Instance.GetTotalCount();
        LoseCount++;
        if(LoseCount>=5){
            HavePlayAd = true;
            Invoke("HavePlayerAd",0.5f);
        }
        else{
            HavePlayAd = false;
        }
        PlayerFightInfoDAO.Instance.SaveDieCount(LoseCount);
        IsGameOver = true;
        ClickCount = 0;
        LastLostId = id;
        //View
        Egglst[id].gameObject.SetActive(true);

        GameEggRole m_GameEggRole = Egglst[id];
        m_GameEggRole.GetComponent<Image>().sprite = SpriteLst[2];
        m_GameEggRole.m_Animator.Play("LoseCast");

        UmengAnalytics.Instence.AnalyticsEvent("Level_"+PlayerAccountDB.CurrentAutoID);
        UmengAnalytics.Instence.AnalyticsEvent("Player_Over");
        //  比对失败鸡蛋图鉴
        CompareEggIdToNew();
    }

    /// <summary>
    /// Only when the ad manager exists does it reset the stored death count to 0, hide the
    /// continue-ad button and set LookAdAddCoin to 5.
    /// </summary>
    public void HavePlayerAd()
    {
        HavePlayAd = true;
        if (FyberUIManger.Instance != null)
        {
            FyberUIManger.Instance.InterstitialAdsOnclick();
            UmengAnalytics.Instence.AnalyticsEvent("AllLookAd");
            LoseCount = 0;
            PlayerFightInfoDAO.Instance.SaveDieCount(LoseCount);
            UI_GameOve.Instence.ContinueAd.SetActive(false);
            UI_GameOve.Instence.adEnem = AdEnem.IsHaveAdAddCoin;
            Debug.Log("强制广告加金币");
            LookAdAddCoin = 5;
        }
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void Continue() {
        Egglst[LastLostId].gameObject.SetActive(false);
        IsFirst = true;
        IsStop = true;
        IsClickCast = false;
        IsGameOver = false;
        GameOverPanel.SetActive(false);
        if (CurrentTarget != null) {
            CurrentTarget.GetComponent<BoxCollider>().enabled = true;
        }
        UI_Game.Instance.SetTemperText(PlayerAccountDB.CurrentAutoID.ToString());
        Invoke("IsStopFasle",0.5f);
    }

    /// <summary>
    /// 再来一遍
    /// </summary>
    public void OneMore()
    {
        SetEggBoxCld();
        IsClickCast = false;
        FinishEggId.Clear();

        CurrentLostCount = 0;
        UI_GameOve.Instence.newCount = 0;
        UI_GameOve.Instence.isNewGo = false;
        //  初始化等级
        UI_GameOve.Instence.isNewPicture = false;
        PlayerAccountDB.SetCurrentAutoID(1);
        UI_Game.Instance.MenuAnimator.Play("CaiDan_Chuxian");
        TiShi_Animator.Play("TiShi");
        FirstLoadInfo();
        PlayerAccountDB.SetCurrentTotalScore(0);
        UI_Game.Instance.SetScoreText(0);
        CurrentEggCount = 0;
        UI_Game.Instance.SetTemperText(PlayerAccountDB.CurrentAutoID.ToString());
        UI_Game.Instance.SetEggText(0);
        GameOverPanel.SetActive(false);
    }

    /// <summary>
    /// 日志
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="mEnumFight"></param>
    /// <param name="eggId"></param>
    public void SendEvent(int Id, EnumFightCMD mEnumFight,int eggId) {
        EventFightInfo info = new EventFightInfo();
        info.EggID = eggId;
        info.CMD = mEnumFight;
        info.EggAnimationID = Id;
        info.SendEggInfo = eggInfo;
        SendCommonEvent.Instance.SendEvent_GameFight(info);
    }

    /// <summary>
    /// 上-方 鸡蛋动画 
    /// </summary>
    /// <param name="id"></param>
    public void PlayTopEggShowAnimator(int id)
    {
        // Even levels play the left move, odd levels the right one.
        if(id%2==0)
        {
            TopEggShowAnimator.Play("TopEggShowLeftMove");
        }
        else
        {
            TopEggShowAnimator.Play("TopEggShowRightMove");
        }
    }

    /// <summary>
    /// 正确孵化动画
    /// </summary>
    /// <param name="m_GameEggRoleTranf"></param>
    public void PrefactAnimator(Transform m_GameEggRoleTranf)
    {
        PrefactBg.SetActive(true);
        PrefactBg.transform.localPosition = m_GameEggRoleTranf.localPosition;
        PrefactBg.transform.localScale=Vector3.one;
        PrefactBg.transform.localEulerAngles = m_GameEggRoleTranf.localEulerAngles;
        PrefactBg.GetComponent<Animator>().Play("PanDing_Perfect");
        Invoke("PrefactActiveFasle", 0.2f);
    }

    public void PrefactActiveFasle()
    {
        PrefactBg.SetActive(false);
    }

    /// <summary>
    /// 孵化
    /// </summary>
    public void PlayEggAnimator()
    {
        int mCurrentPos = 1;
        //  1个
        if (CurrentEggNeedClickCount == 1)
        {
            mCurrentPos = 2;
            //  孵化鸡动画
            EggFinishToChichen();
            SendEvent(mCurrentPos, enumFightCMD, eggInfo.ID);
        }
        else if (CurrentEggNeedClickCount == 2)
        {            
            if (SusscesCount %2 != 0)
            {
                mCurrentPos = 1;
            }
            else
            {
                mCurrentPos = 2;
                //  孵化鸡动画
                EggFinishToChichen();
            }
            SendEvent(mCurrentPos, enumFightCMD, eggInfo.ID);
        }
        else {
            if (SusscesCount == 1)
            {
                mCurrentPos = 1;
                SendEvent(mCurrentPos, enumFightCMD, eggInfo.ID);
            }
            else if (SusscesCount == 3)
            {
                mCurrentPos = 2;
                EggFinishToChichen();
                SendEvent(mCurrentPos, enumFightCMD, eggInfo.ID);
            }
        }
    }

    /// <summary>
    ///  孵化
    /// </summary>
    public void EggFinishToChichen()
    {
        // The IDs added here are what CompareEggIdToNew checks after a loss.
        CurrentEggCount++;
        UI_Game.Instance.SetEggText(CurrentEggCount);
        FinishEggId.Add(eggInfo.ID);
        VoiceContorller.Instence.PlayAudioClip(4);
        ChichenFigthCilp.Instence.PlayAudioClip(0);
    }

    private Dictionary<int, int> EggCardLst = new Dictionary<int, int>();

    /// <summary>
    /// Looks egg IDs up among the dictionary's values and stores new ones as key=value=ID, saving
    /// after each one. Only the first new card while isNewPicture is false sets the picture and
    /// bumps newCount. A repeated ID in FinishEggId is skipped the second time because it is
    /// already a value.
    /// </summary>
    public void CompareEggIdToNew()
    {
        EggCardLst = PlayerEggCardDAO.Instance.GetDict();
        for (int i = 0; i < FinishEggId.Count; i++)
        {
            if (!EggCardLst.ContainsValue(FinishEggId[i]))
            {
                EggCardLst[FinishEggId[i]] = FinishEggId[i];
                PlayerEggCardDAO.Instance.SaveCard(EggCardLst);
                if (!UI_GameOve.Instence.isNewPicture)
                {
                    UI_GameOve.Instence.NewPictureSpri = EggCardList[FinishEggId[i]].GetComponent<Image>().sprite;
                   UI_GameOve.Instence.newCount++;
                    UI_GameOve.Instence.isNewPicture = true;
                }
            }
        }
    }

    /// <summary>
    /// Spawns a coin under FlyCoinPrasent at local position pst and adds coins at once; the object
    /// is destroyed after 5 s if it has not already reached its target.
    /// </summary>
    public void CreatAward(Vector3 pst)
    {
        GameObject go = Instantiate(AddCoinPrefab, this.transform.position, Quaternion.identity);
        go.transform.SetParent(FlyCoinPrasent);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = pst;
        UI_GameOve.Instence.AddAllCoin();
        Destroy(go, 5);
    }

    /// <summary>
    /// 设置蛋卡
    /// </summary>
    public void SetEggCardActive()
    {
        EggCardLst = PlayerEggCardDAO.Instance.GetDict();
        foreach (int key in EggCardLst.Keys)
        {
            if(EggCardLst[key]!=-1)
            {
                EggCardList[key].SetActive(true);
                EggCardBgList[key].SetActive(false);
            }
            else
            {
                EggCardList[key].SetActive(false);
                EggCardBgList[key].SetActive(true);
            }
        }
    }
    /// <summary>
    /// 第一次失败显示继续按钮
    /// </summary>
    public void CanContinue()
    {
        if(CurrentLostCount==1)
        {
            UI_GameOve.Instence.ContinueObj.SetActive(true);
           
        }
        else
        {
            UI_GameOve.Instence.ContinueObj.SetActive(false);
            CurrentLostCount = 0;
        }
    }

}
