/*
 * Holds the egg slots of a box and the eggs spawned into them. Awake gathers the slot components
 * from this object and its active children; spawned egg animations are added to m_EggGOList, for
 * example by UI_EggHatchingAnimationItem.CreateEgg, and ClearLastLevelData destroys them and
 * empties the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_EggBoxPos : MonoBehaviour
{
    public UI_EggHatchingAnimationItem[] m_EggPosList;
    public List<UI_EggHatchingAnimationList> m_EggGOList = new List<UI_EggHatchingAnimationList>();
    public Image m_BoxBg;
    public Sprite m_BoxBgImg_1;
    public Sprite m_BoxBgImg_2;
    void Awake()
    {
        m_EggPosList = GetComponentsInChildren<UI_EggHatchingAnimationItem>();
    }

    public void ShowBg_8()
    {
        if(m_BoxBg != null && m_BoxBgImg_1 != null )
        {
            m_BoxBg.sprite = m_BoxBgImg_1;
        }
    }

    public void ShowBg_9()
    {
        if (m_BoxBg != null && m_BoxBgImg_2 != null)
        {
            m_BoxBg.sprite = m_BoxBgImg_2;
        }
    }

    public void ClearLastLevelData()
    {
        if (m_EggGOList.Count > 0)
        {
            for (int i = 0; i < m_EggGOList.Count; i++)
            {
                UI_EggHatchingAnimationList item = m_EggGOList[i];
                if (item != null)
                {
                    Destroy(item.gameObject);
                }
            }
            // Clearing after the loop keeps the list from holding references to destroyed objects.
            m_EggGOList.Clear();
        }
    }

}
