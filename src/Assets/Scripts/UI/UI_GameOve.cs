/*
 * Drives the game-over panel: scoring, rewarded-ad outcomes, coin rewards, sharing and the
 * unlocked-picture slot. A button that requests an ad first sets adEnem to record why. When
 * SystemCommonEvent raises GameUnityADEvent, OnEvent_ShowAD_Click branches on that value and then
 * resets it to None, so each result applies to the request made before it. Coins are counted out
 * one at a time: ClickAddCoinAd stores an amount in GameController.LookAdAddCoin, and AddAllCoin
 * starts a repeating AddCoin that moves one coin per tick until that amount is spent.
 */
using System;
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;

public class UI_GameOve : MonoBehaviour
{
    public static UI_GameOve Instence = null;


    [Tooltip("当局得分")]
    public Text m_CurrentScoreText;
    [Tooltip("最好成绩得分")]
    public Text BestScoreText;
    [Tooltip("最好成绩得分")]
    public int BestScore = 0;
    [Tooltip("新记录")]
    public GameObject NewScore;
    [Tooltip("解锁列表")]
    public Transform[] ShowResultLst;
    [Tooltip("获得抽奖")]
    public bool isNewPicture;
    [Tooltip("获得图片")]
    public Transform NewPicture;
    [Tooltip("获得抽奖")]
    public bool isNewGo;
    [Tooltip("获得抽奖")]
    public Transform NewGo;
    [Tooltip("查看蛋集")]
    public Transform ChaKanDanJi;
    [Tooltip("获得新事件次数")]
    public int newCount;

    public Text AllCoinText;

    [Tooltip("新图片")]
    public Image NewPictureImg;
    [Tooltip("新图片精灵")]
    public Sprite NewPictureSpri;

    public GameObject ContinueObj;
    public GameObject LookAdAddCoinObj;
    public GameObject ContinueAd;
    public GameObject ShareScoreObj;
    public GameObject FightPanelAllCoinObj;

    public bool IsCanAdd;
    public AdEnem adEnem;

    public string ShareDirc;
    public string Title;

    void Awake()
    {
        Instence = this;
    }
    // Use this for initialization
    void Start () {
        // Every ad result raised through GameUnityADEvent is routed to OnEvent_ShowAD_Click.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
	}

    private void OnEvent_ShowAD_Click(ShowResult arg0)
    {

        // This runs before the result check, so it happens for finished, skipped and failed ads
        // alike.
        FyberUIManger.Instance.SetCanPlay();
        if (arg0 == ShowResult.Finished)//广告播放完成
        {
            if (adEnem == AdEnem.IsContinue)
            {
                GameController.Instence.Continue();
            }
            else if (adEnem == AdEnem.IsHaveAdAddCoin)
            {
                // Spawns the reward at the origin and then shows the game-over panel. A skipped or
                // failed ad for this purpose still shows the panel in the else branch, so the flow
                // continues either way.
                GameController.Instence.CreatAward(Vector3.zero);
                GameController.Instence.IsGameOverShow();
            }
            else if (adEnem == AdEnem.IsAddCoin)
            {
                // The reward spawns 200 units below the origin, and the watch-ad-for-coins button
                // is hidden until JieSuanScore shows it again.
                GameController.Instence.CreatAward(new Vector3(0,-200,0));
                LookAdAddCoinObj.SetActive(false);
            }
            else if (adEnem == AdEnem.IsAddLotteryCount)
            {
                // Grants one lottery draw, stores the time of this ad view and starts the one-hour
                // countdown.
                PlayerAccountDB.AddLotteryCount(1);
                PlayerTimeCtrl.Instace.SaveLookADTime();
                PlayerAccountDB.Start_1HourCountdown();
            }
        }
        else//播放被跳过、失败等
        {
            if (adEnem == AdEnem.IsHaveAdAddCoin)
            {
                GameController.Instence.IsGameOverShow();
            }
        }

        // Reset on every result, so a later, unrelated ad finish does not apply this reward again.
        adEnem = AdEnem.None;
    }

    public void ClickAddCoinAd()
    {

        if (FyberUIManger.Instance != null)
        {
            print("点击广告加金币");

            FyberUIManger.Instance.RandomPlayAd();

            UmengAnalytics.Instence.AnalyticsEvent("LookAd");
            UmengAnalytics.Instence.AnalyticsEvent("AllLookAd");
      
        }

        // Integer Random.Range excludes its upper bound, so the reward is 5 to 19 coins. It is set
        // even when no ad manager exists, and AddCoin later spends it.
        GameController.Instence.LookAdAddCoin = UnityEngine.Random.Range(5, 20);

        adEnem = AdEnem.IsAddCoin;
    }

    public void AddAllCoin()
    {
        Invoke("AddCoinAdSucc", 0.8f);
    }


    public void AddCoin()
    {
        // Example: with LookAdAddCoin = 7, seven ticks each add one coin and refresh both coin
        // labels, and the eighth tick finds 0 and cancels the repeat.
        if(GameController.Instence.LookAdAddCoin>0)
        {
            PlayerAccountDB.AddCurrentCoin(1);
            AllCoinText.text = PlayerAccountDB.CurrentCoin.ToString();
            UI_Game.Instance.AllCoinText.text = PlayerAccountDB.CurrentCoin.ToString();
            GameController.Instence.LookAdAddCoin--;
            VoiceContorller.Instence.PlayAudioClip(8);
        }
        else
        {
            CancelInvoke("AddCoin");
        }
    }

    public void AddCoinAdSucc()
    {
        InvokeRepeating("AddCoin", 0.0f, 0.1f);
    }

    public void TryAgain()
    {
        UI_Game.Instance.MenuAnimator.Play("CaiDan_Chuxian");
        GameController.Instence.OneMore();
        UI_Game.Instance.M_StartBtn.SetActive(false);
        UI_Game.Instance.GameStart();
        VoiceContorller.Instence.PlayAudioClip(0);
       
    }

    public void ContinueBtn()
    {
        VoiceContorller.Instence.PlayAudioClip(0);

        // If the continue-ad marker is hidden, the player continues for free. Otherwise continuing
        // waits for a finished ad, handled in OnEvent_ShowAD_Click, and nothing happens when there
        // is no ad manager instance.
        if (!ContinueAd.activeSelf)
        {
            GameController.Instence.Continue();
        }
        else
        {
            if (FyberUIManger.Instance != null)
            {

                print("第二个调用广告的方法");

                FyberUIManger.Instance.RandomPlayAd();
                adEnem = AdEnem.IsContinue;
                UmengAnalytics.Instence.AnalyticsEvent("AllLookAd");

            }
        }
    }

    public void JieSuanScore()
    {
        LookAdAddCoinObj.SetActive(true);
        FightPanelAllCoinObj.SetActive(false);
        // Compares the stored best with this run's total. Only a strictly higher total is saved
        // and reveals the new-record and share buttons, so a tie counts as no record.
        BestScore = PlayerScoreDAO.Instance.GetHighestScore();
        if (BestScore < PlayerAccountDB.CurrentTotalScore)
        {
            BestScore = PlayerAccountDB.CurrentTotalScore;
            PlayerScoreDAO.Instance.SaveScore(BestScore);
            NewScore.SetActive(true);
            ShareScoreObj.SetActive(true);

            if (GooglePlayTest.Instence != null)
            {
                GooglePlayTest.Instence.SetBestScore(BestScore);
            }

        }
        else
        {
            NewScore.SetActive(false);
            ShareScoreObj.SetActive(false);
        }


        m_CurrentScoreText.text = PlayerAccountDB.CurrentTotalScore.ToString();
        BestScoreText.text = BestScore.ToString();

        AllCoinText.text = PlayerAccountDB.CurrentCoin.ToString();
    }


    public void ClickShareScore()
    {
        // Language 0 selects the Chinese share text and any other value the English one. Both
        // embed BestScore as set by the last JieSuanScore call.
        if (PlayerAccountDB.Language == 0)
        {
            ShareDirc = "我在《玩蛋嘞》获得了" + BestScore + "分的新纪录！我一定是拥有操纵时间的超能力，你要来挑战下吗？";
            Title = "玩蛋嘞";
        }
        else
        {
            ShareDirc = "I got a " + BestScore + "score on  <TheEggs>! Are you going to challenge me?";
            Title = "TheEggs";
        }

        if (Demo.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("ShareScore");
                    Demo.Instence.SharSdkButtonOnclick(ShareDirc, Title);
                }

    }


    public void NotActiveOther(bool isShow)
    {
     
    }

    public void GameOverShowNew()
    {
        // A positive newCount shows the new picture with NewPictureSpri under ShowResultLst[1].
        // Otherwise the collection-view button takes that slot. ShowResultLst needs at least two
        // entries.
        if (newCount >= 1)
        {
            ChaKanDanJi.gameObject.SetActive(false);
            NewPicture.gameObject.SetActive(true);
            NewPicture.SetParent(ShowResultLst[1]);
            NewPicture.localPosition = Vector3.zero;
            NewPictureImg.sprite = NewPictureSpri;
            NewGo.gameObject.SetActive(false);
        }
        else
        {
            ChaKanDanJi.gameObject.SetActive(true);
            ChaKanDanJi.SetParent(ShowResultLst[1]);
            ChaKanDanJi.localPosition = Vector3.zero;
            NewPicture.gameObject.SetActive(false);
            NewGo.gameObject.SetActive(false);

        }
    }

}
