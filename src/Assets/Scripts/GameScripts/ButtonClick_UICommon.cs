/*
 * Wires the attached Button to one of two actions chosen in the Inspector: loading MainScene, or
 * playing an ad when the cooldown allows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonClick_UICommon : MonoBehaviour
{
    public enum EnumButtonClick
    {
        StartGame,
        AD,
    }
    public EnumButtonClick m_SendEvent;
    private Button m_Btn;
    void Start()
    {
        m_Btn = GetComponent<Button>();
        if (m_Btn != null)
        {
            // Clearing first leaves On_Click as the only listener, so a handler assigned in the
            // Inspector won't also fire.
            m_Btn.onClick.RemoveAllListeners();
            m_Btn.onClick.AddListener(On_Click);
        }
    }

    void On_Click()
    {
        Debug.Log("addd" + Time.time + m_SendEvent);
        switch (m_SendEvent)
        {
            case EnumButtonClick.StartGame:
                SceneManager.LoadScene("MainScene");
                break;
            case EnumButtonClick.AD:
                // Nothing happens while the PlayerTimeCtrl cooldown is running or when no
                // FyberUIManger exists.
                if (PlayerTimeCtrl.Instace.IsCanOpenAD_OneHour() == 1 && FyberUIManger.Instance != null)
                {
                    FyberUIManger.Instance.RandomPlayAd();
                    UI_GameOve.Instence.adEnem = AdEnem.IsAddLotteryCount;
                }
                break;
        }
    }
}
