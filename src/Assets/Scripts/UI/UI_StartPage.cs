/*
 * Runs the title screen: the start button, the lottery, share and settings sub-pages, the audio
 * and language toggles, outbound links and the first-run tutorial masks. Opening a sub-page stores
 * which one in startBtnEnem, so ReturnBtn knows which animation to reverse or which page to hide.
 * A repeating PlayFearAnimator call plays the idle chick animation and sound every 4 seconds. The
 * start, lottery, share and settings buttons cancel it, and ReturnBtn restarts it. While
 * PlayerFightInfoDAO reports enter state 0, the buttons advance tutorial animations and choose
 * which FirstZheZhaoList mask is left open.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UI_StartPage : MonoBehaviour {

    public static UI_StartPage Instence;


    public string PathUrl;
    public string ShuSiUrl;

    [Tooltip("中英文")]
    public Sprite[] StartSpriteLst;


    [Tooltip("设置页面")]
    public Animator SetPage;
    [Tooltip("抽取页面")]
    public GameObject AbstractPage;
    [Tooltip("同游分享页面")]
    public Animator OurGamePage;
    [Tooltip("首页小鸡动画")]
    public Animator ChichenAnimator;

    [Tooltip("游戏主界面页面")]
    public GameObject GameMainPage;

    [Tooltip("设置主界面列表")]
    public GameObject[] SetMainLst;
    [Tooltip("游戏Logo页面")]
    public Image LogoImage;
    [Tooltip("游戏开始按钮")]
    public Image StartGameImage;
    [Tooltip("游戏开始文本")]
    public Text StartGameText;
    [Tooltip("获取抽奖机会")]
    public GameObject ChouquGuangGaoBg;
    [Tooltip("设置页面")]
    public Animator FirstStartGame_Animator;
    [Tooltip("新手指导教程")]
    public GameObject[] FirstZheZhaoList;

    [Tooltip("背景是否静音")]
    public bool IsOn = true;
    [Tooltip("音效是否静音")]
    public bool IsClipOn = true;
    [Tooltip("中英文")]
    public bool IsChinses = true;
    [Tooltip("了解开发者")]
    public bool IsOpen = true;
    [Tooltip("背景音乐播放器")]
    public AudioSource m_BgAudio;
    [Tooltip("游戏中音乐播放器")]
    public AudioSource m_ClipAudio;
    [Tooltip("游戏中音乐播放器")]
    public AudioSource m_Clip1Audio;

    public Text CoinText;

    public string StartGameStr = "开始生产";

    private Animator m_animator;
    /// <summary>
    /// None means no sub-page has been opened since start; ReturnBtn then only restarts the idle
    /// animation and runs the game-over check.
    /// </summary>
    private enum StartBtnEnem { None, IsSet, IsShare, IsAbstract }

    private StartBtnEnem startBtnEnem;

    public Transform ReturnTran;
    public GameObject ReturnBgObj;

    private float Width;
    private float Height;

    public bool CanClickReturn = true;
    void Awake()
    {
        Instence = this;
    }

	// Use this for initialization
	void Start () {
	    GetScreenSize();
        m_animator = GetComponent<Animator>();

	    // The first idle animation plays after 3 seconds, then every 4 seconds.
	    InvokeRepeating("PlayFearAnimator", 3.0f, 4.0f);

        if (FyberUIManger.Instance != null)
	    {
	        FyberUIManger.Instance.BannerAdsButtonOnclick();
	    }

        //首次进入游戏，需要播放开始的引导动画
	    if(PlayerFightInfoDAO.Instance.Get_EnterGameState()==0)
	    {
            PlayerWinningEggDAO.Instance.Clear();
            PlayerAccountDB.SetCurrentCoin(100);

            ShowZhezhao(3);
        }
	    else
	    {

	        FirstStartGame_Animator.gameObject.SetActive(false);
	    }
	}

    public void GetScreenSize()
    {
        if (ReturnTran != null)
        {
            Width = Screen.width;
            Height = Screen.height;
            // The height/width ratio is rounded to one decimal, so 1080x2160 gives 2.0 and
            // 1536x2048 gives 1.3. Only 1.3 moves the return button to x 0; every other ratio uses
            // x 111.
            float ratio = (float)Math.Round(Height / Width, 1);
            if (ratio == 2f)
            {
                ReturnTran.localPosition = new Vector3(111, 0, 0);
            }else if (ratio == 1.3f)
            {
                ReturnTran.localPosition =new Vector3(0, 0, 0);
            }
            else
            {
                ReturnTran.localPosition = new Vector3(111, 0, 0);
            }
        }
    }

    public void ShowZhezhao(int index)
    {
        // The mask at index is hidden and all others are shown, so an index outside the array
        // shows every mask.
        for (int i = 0; i < FirstZheZhaoList.Length; i++)
        {
            if (i == index)
            {
                FirstZheZhaoList[i].SetActive(false);
            }
            else
            {
                FirstZheZhaoList[i].SetActive(true);
            }
        }
    }

    //开始按钮
    public void StartProductionBtn()
    {
        m_animator.Play("ZhuJieMian");
        GameController.Instence.OneMore();
        UI_Game.Instance.GameStart();

        CancelInvokePlayFear();

        VoiceContorller.Instence.PlayAudioClip(0);
        UmengAnalytics.Instence.AnalyticsEvent("ClickStart");
     
        if (FyberUIManger.Instance != null)
	    {
	        FyberUIManger.Instance.BannerAdsHideButtonOnclick();
	    }

	    // The first-run flag is saved only here, so the tutorial steps in the other buttons keep
	    // running until the player first presses start.
	    if (PlayerFightInfoDAO.Instance.Get_EnterGameState() == 0)
	    {
            PlayerFightInfoDAO.Instance.Save_FirstEnterGame();
	        FirstStartGame_Animator.gameObject.SetActive(false);

	    }
    }

   
    //抽取按钮
    public void AbstractEggBtn()
    {
        AbstractPage.SetActive(true);

        if (FyberUIManger.Instance != null)
        {
            FyberUIManger.Instance.BannerAdsHideButtonOnclick();
        }



        // Clears the finished-egg ids before SetEggCardActive refreshes the cards.
        GameController.Instence.FinishEggId.Clear();
        GameController.Instence.SetEggCardActive();
        CancelInvokePlayFear();
        startBtnEnem = StartBtnEnem.IsAbstract;
        VoiceContorller.Instence.PlayAudioClip(0);

        // During the first run this advances the tutorial to step 3 and uncovers mask 4.
        if (PlayerFightInfoDAO.Instance.Get_EnterGameState() == 0)
        {
            FirstStartGame_Animator.Play("YingDao_3");
            ShowZhezhao(4);
        }

        Panel_Shop_RoleWindow.Instence.RefreshStateBuyBtn();
    }

	//分享按钮
	public void OurGameBtn()
	{
	    CancelInvokePlayFear();
		OurGamePage.Play("ZhuJieMian_SheZhi");
		startBtnEnem = StartBtnEnem.IsShare;
		VoiceContorller.Instence.PlayAudioClip(0);
		
	}

    public void LoadPath()
    {
        Application.OpenURL(PathUrl);
        VoiceContorller.Instence.PlayAudioClip(0);
    }

    public void LoadShuSi()
    {
        Application.OpenURL(ShuSiUrl);
        VoiceContorller.Instence.PlayAudioClip(0);
    }

    //设置按钮
    public void SetBtn()
	{
		SetPage.Play("ZhuJieMian_SheZhi");
		startBtnEnem = StartBtnEnem.IsSet;
	    CancelInvokePlayFear();
        VoiceContorller.Instence.PlayAudioClip(0);

	}

    public void ShowRankList()
    {
        if (GooglePlayTest.Instence != null)
        {
            GooglePlayTest.Instence.ShowLeaderBoaed();
        }
    }

    //返回
    public void ReturnBtn()
	{
        // CanClickReturn gates the whole handler; when it is false the tap does nothing, not even
        // the click sound.
        if (CanClickReturn)
        {
            if (VoiceContorller.Instence != null)
            {
                VoiceContorller.Instence.PlayAudioClip(0);
            }

            CancelInvokePlayFear();
            // Cancelled first so repeated taps do not stack several repeating idle calls; the next
            // idle animation plays after 2 seconds.
            InvokeRepeating("PlayFearAnimator", 2.0f, 4.0f);

            if (PlayerFightInfoDAO.Instance.Get_EnterGameState() == 0)
            {
                FirstStartGame_Animator.Play("YingDao_6");
                ShowZhezhao(0);
            }

            // Share and settings close by playing their reverse animation, while the lottery page
            // is deactivated and the banner shown again. startBtnEnem is not reset, so a second
            // tap repeats the same close.
            if (startBtnEnem == StartBtnEnem.IsShare)
            { OurGamePage.Play("ZhuJieMian_SheZhi1"); }
            else if (startBtnEnem == StartBtnEnem.IsSet)
            { SetPage.Play("ZhuJieMian_SheZhi1"); }
            else if (startBtnEnem == StartBtnEnem.IsAbstract)
            {
                AbstractPage.SetActive(false);

                if (FyberUIManger.Instance != null)
                {
                    FyberUIManger.Instance.BannerAdsButtonOnclick();
                }
            }

            //从菜单页面返回开始页面
            if (GameController.Instence.IsGameOver)
            {
                // When a game has ended, returning also goes back to the start page through
                // MenuBtnClick.
                UI_Game.Instance.MenuBtnClick();
            }
        }
	}


    //背景开关音乐
    public void OpenVoiceBtn()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
        // Background volume toggles between 0.15 and 0, with SetMainLst entries 0 and 1 acting as
        // the on and off icons.
        IsOn = !IsOn;
        if (IsOn)
        {
            SetMainLst[0].SetActive(true);
            SetMainLst[1].SetActive(false);

            m_BgAudio.volume = 0.15f;

            UmengAnalytics.Instence.AnalyticsEvent("CloseBgMusic");
        }
        else
        {
            SetMainLst[0].SetActive(false);
            SetMainLst[1].SetActive(true);

            m_BgAudio.volume = 0;
        }
    }


    //音效开关
    public void OpenCilpBtn()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
        // Effects use two sources with different on-volumes, 0.5 and 0.7, with SetMainLst entries
        // 5 and 6 as the on and off icons.
        IsClipOn = !IsClipOn;
        if (IsClipOn)
        {
            SetMainLst[5].SetActive(true);
            SetMainLst[6].SetActive(false);
            m_ClipAudio.volume = 0.5f;
            m_Clip1Audio.volume = 0.7f;
        }
        else
        {
            SetMainLst[5].SetActive(false);
            SetMainLst[6].SetActive(true);
            m_ClipAudio.volume = 0;
            m_Clip1Audio.volume = 0;
        }
    }

    //切换游戏主界面Logo 文字
    public void SetMainLogo()
    {
        // Language 0 shows entry 2 and logo sprite 0; any other value shows entry 3 and sprite 1.
        if (PlayerAccountDB.Language == 0)
        {
            SetMainLst[2].SetActive(true);
            SetMainLst[3].SetActive(false);
            LogoImage.sprite = StartSpriteLst[0];
        }
        else
        {
            SetMainLst[2].SetActive(false);
            SetMainLst[3].SetActive(true);
            LogoImage.sprite = StartSpriteLst[1];
        }


    }

    //了解开发者
    public void LookProductorBtn()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
      SetMainLst[4].SetActive(true);
    }

    public void CloseCreat()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
        SetMainLst[4].SetActive(false);
    }

    public void SetStartImageSprite(int index)
    {
      // index must lie within StartSpriteLst, which also supplies the logo sprites.
      StartGameImage.sprite = StartSpriteLst[index];
    }

    public void OpenSelfGame()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
        Application.OpenURL("https://itunes.apple.com/cn/app/The-Eggs/id1403330552?mt=8");
    }

    public void PlayFearAnimator()
    {
        ChichenAnimator.Play("JiWo2");

        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayAudioClip(7);
        }
    }

    public void CancelInvokePlayFear()
    {
        CancelInvoke("PlayFearAnimator");
    }

}
