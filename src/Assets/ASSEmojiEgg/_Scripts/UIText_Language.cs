/*
 * Keeps a Text component showing the string for LanguageID in the current language. It refreshes
 * at Start and whenever the UI language event carries UILanguage. English text is used when the
 * stored language is 1 and Chinese text otherwise; the listener is removed on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UItext多语言播放器
/// </summary>
public class UIText_Language : MonoBehaviour
{
    public int LanguageID = 1;
    private Text m_Txt;
    // Use this for initialization
    void Start()
    {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.AddListener(OnLanguageEvent_Click);
        RefreshLaunguage();
    }

    private void OnLanguageEvent_Click(OpenCloseSettign arg0)
    {
        if (arg0 == OpenCloseSettign.UILanguage)
        {
            RefreshLaunguage();
        }
    }
    public void RefreshLaunguage()
    {
        if (m_Txt == null)
        {
            m_Txt = GetComponent<Text>();
        }
        // When the table has no entry, the text keeps its previous content.
        GameTextDataTableInfo info = LoadGameConfigDB.Instance.GetLanguageInfo(LanguageID);
        if (m_Txt != null)
        {
            if (info != null)
            {
                if (PlayerAccountDB.Language == 1)
                {
                    m_Txt.text = info.LaunguageEN;
                }
                else
                {
                    m_Txt.text = info.LaunguageCH;
                }
            }

            //获取 开始游戏 文字
            if (LanguageID==18)
            {
                // This runs even when the lookup failed, so it passes on whatever the Text
                // currently holds.
                UI_StartPage.Instence.StartGameStr = m_Txt.text;
            }
        }
    }
    
    private void OnDestroy()
    {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.RemoveListener(OnLanguageEvent_Click);
    }
}
