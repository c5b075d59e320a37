/*
 * One egg slot. CreateEgg spawns an egg prefab as its child, links it to the EggInfo and to the
 * caller's list, offsets its sprite sorting by this slot's m_OrderInLayer, and registers the egg
 * with PlayerAccountDB.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_EggHatchingAnimationItem : MonoBehaviour
{
    public int EggID;
    public int m_OrderInLayer;
    void Start()
    {

    }
    public void CreateEgg(EggInfo eggInfo ,GameObject goPrefab, int eggID, List<UI_EggHatchingAnimationList> goList)
    {
        if (goPrefab != null)
        {
            GameObject go = Instantiate(goPrefab);
            go.transform.SetParent(this.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, 0, 0);
            UI_EggHatchingAnimationList ani = GetAnimCom(go);
            if (ani != null)
            {
                goList.Add(ani);
                ani.EggID = eggID;
                ani.m_EggInfo = eggInfo;
                ani.m_addLayer = m_OrderInLayer;
                // m_addLayer must be set first because this adds it to every renderer's order: an
                // order of 2 with m_OrderInLayer 10 becomes 12. This runs before the egg's Start.
                ani.SetOrderInLayer(1);
            }
            eggInfo.EggGO = ani;
            PlayerAccountDB.AddCurrentSpawnEggGO(eggInfo);
        }
    }
    UI_EggHatchingAnimationList GetAnimCom(GameObject go)
    {
        if (go != null)
        {
            UI_EggHatchingAnimationList ani = go.GetComponent<UI_EggHatchingAnimationList>();
            return ani;
        }
        return null;
    }

}
