/*
 * Chooses and toggles the UI language between Chinese (stored as 0) and English (stored as 1). On
 * first entry the stored value is taken from the device's system language and a UI language update
 * event is sent; on later runs the saved value is used. The button handler flips the value,
 * updates the flag image and the start page logo, saves the choice, resends the update event so
 * listeners such as UIText_Language refresh, and plays click sound 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeLanguage : MonoBehaviour
{
    [Tooltip("程序自动加载，运行起来可以看到赋值")]
    public GameTextDataTable m_GameTextDataTable;
    public Text[] ChangeTextLst;

    GameLanguage gameLanguage;
    int index;

    /// <summary>
    /// 切换图片
    /// </summary>
    public Image m_luanImage;
    /// <summary>
    /// 英文
    /// </summary>
    public Sprite en_Sp;
    /// <summary>
    /// 中文
    /// </summary>
    public Sprite ch_Sp;

    private void Awake()
    {
        m_GameTextDataTable = Resources.Load<GameTextDataTable>("GameTextDataTable");
    }

    private void Start()
    {
        GetLocalLanguage();
    }

    private void GetLocalLanguage()
    {
        // Only the first-entry state overrides the stored language; later launches keep whatever
        // was saved.
        if (PlayerFightInfoDAO.Instance.Get_EnterGameState() == 0)
        {
            if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
            {
                PlayerAccountDB.SetLanguage(0);
            }
            else
            {
                PlayerAccountDB.SetLanguage(1);
            }
            SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
        }
        if (PlayerAccountDB.Language == 0)
        {
            m_luanImage.sprite = ch_Sp;
        }
        else
        {
            m_luanImage.sprite = en_Sp;
        }
        UI_StartPage.Instence.SetMainLogo();
    }
    /// <summary>
    /// The sprite, the stored value and the saved GameLanguage change together, so the flag image
    /// matches the new language.
    /// </summary>
    public void ClickChangeBtn()
    {
        if (PlayerAccountDB.Language == 0)
        {
            gameLanguage = GameLanguage.English;
            m_luanImage.sprite = en_Sp;
            PlayerAccountDB.SetLanguage(1);
        }
        else
        {
            gameLanguage = GameLanguage.Chinese;
            PlayerAccountDB.SetLanguage(0);
            m_luanImage.sprite = ch_Sp;
        }
     
        UI_StartPage.Instence.SetMainLogo();
        PlayerFightInfoDAO.Instance.SaveLanguage(gameLanguage);
        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
        VoiceContorller.Instence.PlayAudioClip(0);
    }
}
