/*
 * Holds the in-game HUD texts and the menu and start controls, reached through the static Instance
 * set in Awake. Other scripts push score, egg count and temperature into it through the Set
 * methods. GameStart schedules StartBtnActive 3 seconds later, which shows the start button and
 * hides the start page. MenuBtnClick does the reverse: it shows the start page, clears
 * GameController's game-over panel and flag, and hides the start button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Game : MonoBehaviour {

    public static UI_Game Instance = null;

    [Tooltip("分数")]
    public Text ScoreText;
    [Tooltip("蛋数")]
    public Text EggCountText;
    [Tooltip("温度")]
    public Text TemperatureText;
    [Tooltip("ZhiShiDeng")]
    public Animator ZhiShiAnimator;
    [Tooltip("菜单动画")]
    public Animator MenuAnimator;
    [Tooltip("开始按钮")]
    public GameObject M_StartBtn;
    [Tooltip("开始页面")]
    public GameObject StartMainPage;
    public Text AllCoinText;

    [Tooltip("蛋卡")]
    public Dictionary<int,int> EggCardList = new Dictionary<int, int>();
   



    void Awake()
    {
        // A later instance overwrites Instance, so the last one to wake is the one other scripts
        // reach.
        Instance = this;
    }



    // Use this for initialization
    void Start () {

	    // Shows the stored coin total as soon as the scene starts.
	    SetAllCoinText();
	}


    public void MenuBtnClick()
    {
        VoiceContorller.Instence.PlayAudioClip(0);

        StartMainPage.SetActive(true);
        MenuAnimator.Play("Menu");
        StartMainPage.GetComponent<Animator>().Play("ZhuJieMian_XunHuan");
        GameController.Instence.GameOverPanel.SetActive(false);
        GameController.Instence.IsGameOver = false;
        M_StartBtn.SetActive(false);

        if (FyberUIManger.Instance != null)
        {
            FyberUIManger.Instance.BannerAdsButtonOnclick();
        }
    }

    public void SetScoreText(int score)
    {
        ScoreText.text = score.ToString();
    }

    public void SetAllCoinText()
    {
        AllCoinText.text = PlayerAccountDB.CurrentCoin.ToString();
    }

    public void GameStart()
    {
        // Invoked by method name, so the start button stays hidden for 3 seconds after this call.
        Invoke("StartBtnActive", 3.0f);
    }

    public void SetEggText(int egg)
    {
        EggCountText.text = egg.ToString();
    }

    public void SetTemperText(string tem)
    {
        TemperatureText.text = tem;
    }

    public void StartBtnActive() {
        M_StartBtn.SetActive(true);
        StartMainPage.SetActive(false);
    }

    public void PlayAnimator()
    {
        MenuAnimator.Play("Menu");
        ZhiShiAnimator.Play("ZhiShideng");
    }





}
