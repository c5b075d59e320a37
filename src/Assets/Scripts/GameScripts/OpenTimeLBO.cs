/*
 * Awake publishes the latest instance through the static Instance, and Show and Hide switch the
 * assigned mask object on and off.
 */
using UnityEngine;

/// <summary>
/// 抽奖时间轴的遮罩
/// </summary>
public class OpenTimeLBO : MonoBehaviour
{
    public static OpenTimeLBO Instance = null;

    [Tooltip("抽奖动画遮罩")]
    public GameObject m_TimeLineObj;

    void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        m_TimeLineObj.SetActive(true);
    }

    public void Hide()
    {
        m_TimeLineObj.SetActive(false);
    }
}
