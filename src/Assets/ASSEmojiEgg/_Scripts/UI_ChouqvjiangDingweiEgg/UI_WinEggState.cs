/*
 * Shows whether one egg has been won. StartShow runs at Start and when UI_EggLotteryManage calls
 * it, and reads the saved winning list. If m_EggID is in the list, it lights the egg image and
 * shows its score object; otherwise it sets the default colour and hides the score.
 */
using UnityEngine;

public class UI_WinEggState : MonoBehaviour
{
    public Color m_ColorDefault;
    public Color m_ColorLight;
    public UnityEngine.UI.Image m_Egg;
    /// <summary>
    /// Compared with saved winning values, which are stored as EggInfo.ID + 1.
    /// </summary>
    public int m_EggID;
    public GameObject m_ScoreGO;

    Vector3 m_ScaleDefault = new Vector3(0.8f, 0.8f, 0.8f);
    Vector3 m_ScaleLight = new Vector3(1f, 1f, 1f);
    // Use this for initialization
    void Start()
    {
        StartShow();
    }

    public void ShowScoreGO()
    {
        if (m_ScoreGO != null)
        {
            m_ScoreGO.SetActive(true);
        }
    }

    public void HideScoreGO()
    {
        if (m_ScoreGO != null)
        {
            m_ScoreGO.SetActive(false);
        }
    }
    public void SetColor_Gray()
    {
        // Uses an Image on this object when none is assigned.
        if (m_Egg == null)
        {
            m_Egg = GetComponent<UnityEngine.UI.Image>();
        }
        if (m_Egg != null)
        {
            m_Egg.color = m_ColorDefault;
        }
    }
    public void StartShow()
    {
        if (m_Egg == null)
        {
            m_Egg = GetComponent<UnityEngine.UI.Image>();
        }
        var lst = PlayerWinningEggDAO.Instance.GetWinningEgg();
        if (lst.Contains(m_EggID))
        {
            // Score visibility changes only when an Image is found.
            if (m_Egg != null)
            {

                m_Egg.color = m_ColorLight;
                ShowScoreGO();
            }
        }
        else
        {
            if (m_Egg != null)
            {
                m_Egg.color = m_ColorDefault;
                HideScoreGO();
            }
        }
    }
    void OnEnable()
    {
    }
}
