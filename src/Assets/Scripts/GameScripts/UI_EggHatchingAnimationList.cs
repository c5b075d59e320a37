/*
 * Drives one spawned egg. Start puts its three animation objects in a list and records the
 * renderers' sorting orders, SetOrderInLayer shifts those orders by m_addLayer, and
 * PlayEggAnimation shows one animation object and stores its index in Status.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_EggHatchingAnimationList : MonoBehaviour
{
    public int EggID;
    public int Status ;
    public Transform m_Anim_1;
    public Transform m_Anim_2;
    public Transform m_Anim_3;
    public List<Transform> m_AnimList = new List<Transform>();
    public int m_addLayer;
    public SpriteRenderer[] m_EggRendererArr;
    public List<int> m_InitOrderIDList = new List<int>();
    public EggInfo m_EggInfo;
    void Start()
    {
        m_AnimList.Add(m_Anim_1);
        m_AnimList.Add(m_Anim_2);
        m_AnimList.Add(m_Anim_3);
        // When the egg is spawned by CreateEgg, Start runs after SetOrderInLayer(1), so the
        // recorded orders already include the offset.
        GetOrderInLayer();
    }
    public void GetOrderInLayer()
    {
        if (m_EggRendererArr != null)
        {
            for (int i = 0; i < m_EggRendererArr.Length; i++)
            {
                SpriteRenderer item = m_EggRendererArr[i];
                if (item != null)
                {
                    m_InitOrderIDList.Add(item.sortingOrder);
                }
            }
        }
    }
    public void SetOrderInLayer(int isFirst)
    {
        if (m_EggRendererArr != null)
        {
            for (int i = 0; i < m_EggRendererArr.Length; i++)
            {
                SpriteRenderer item = m_EggRendererArr[i];
                // Only a 1 changes anything, and each such call adds m_addLayer again, so two
                // calls with an offset of 10 turn 2 into 22.
                if (item != null && isFirst == 1)
                {
                    item.sortingOrder = item.sortingOrder + m_addLayer;
                }
            }
        }
    }
    public void PlayEggAnimation(int id, int layer)
    {
        // Before Start the list is empty and nothing changes; an id outside 0..2 hides all three
        // animations.
        for (int i = 0; i < m_AnimList.Count; i++)
        {
            Transform item = m_AnimList[i];
            if (i == id)
            {
                item.gameObject.SetActive(true);
                SetOrderInLayer(0);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
        Status = id  ;
    }
}
