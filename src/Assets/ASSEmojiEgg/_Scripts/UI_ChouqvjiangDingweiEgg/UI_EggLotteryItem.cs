/*
 * Represents one egg in the lottery display. A win shows its enlarged view object and logs the ID.
 * PlayHide fires the given trigger on the egg animator, or logs an error when no animator is
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_EggLotteryItem : MonoBehaviour
{
    public int ID;
    public Transform m_ShowBig;
    public Animator m_AnimatorHide;//egg

    [Tooltip("中奖了")]
    public Animator m_AnimatorWinning;

    public Sprite m_ShowEggSprite;
    // Use this for initialization
    private void Start()
    {
    }

    public void PlayHitTheJackpot()
    {
        if (m_ShowBig != null)
        {
            m_ShowBig.gameObject.SetActive(true);
        }
        Debug.LogFormat("{0} 中奖了id:{1}", Time.time, ID);
    }

    internal void PlayHide(string cmd)
    {
        if (m_AnimatorHide != null)
        {
            m_AnimatorHide.SetTrigger(cmd);
        }
        else
        {
            Debug.LogErrorFormat("m_AnimatorHide is null.{0}",Time.time);
        }
    }
}
