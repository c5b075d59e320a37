/*
 * Listens for fight events to build eggs or play their animations. A CreateEgg command picks one
 * of two boxes from the current auto ID being even or odd, and clears that box's previous level.
 * It then picks the 9- or 8-slot background from the egg count and places and creates each egg at
 * the difficulty's positions. Any other command plays EggAnimationID on the egg object the event
 * carries.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_EggHatchingAnimationManagement : MonoBehaviour
{

    public List<UI_EggBoxPos> m_EggBoxList;
    public UI_EggHatchingAnimationList m_CurrentEgg;

    private UI_EggBoxPos m_CurBox;

    private void Awake()
    {
        // Subscribed in Awake, so events sent before this object's Start are still received.
        SystemCommonEvent.Instance.GameFightUnityEvent.AddListener(On_GameFightClick);
    }

    // Use this for initialization
    private void Start()
    {
    }

    private void On_GameFightClick(EventFightInfo arg0)
    {
        if (arg0.CMD == EnumFightCMD.CreateEgg)
        {
            m_CurBox = GetBox();
            m_CurBox.ClearLastLevelData();
            if (arg0.ShowEggList.Count >= 9)
            {
                m_CurBox.ShowBg_9();
            }
            else
            {
                m_CurBox.ShowBg_8();
            }
            PlayerAccountDB.ClearCurrentSpawnEggGO();
            CreateEgg(arg0, m_CurBox, m_CurBox.m_EggGOList);
            logEggInfoList = arg0.ShowEggList;
        }
        else
        {
            m_CurrentEgg = arg0.SendEggInfo.EggGO;
            if (m_CurrentEgg != null)
            {
                m_CurrentEgg.PlayEggAnimation(arg0.EggAnimationID, 0);
            }
        }
    }

    private UI_EggBoxPos GetBox()
    {
        UI_EggBoxPos rtnBox = null;
        // Even IDs use the second box and odd IDs the first; for example, ID 4 selects
        // m_EggBoxList[1]. The list needs at least two entries.
        if (PlayerAccountDB.CurrentAutoID % 2 == 0)
        {
            rtnBox = m_EggBoxList[1];
        }
        else
        {
            rtnBox = m_EggBoxList[0];
        }
        return rtnBox;
    }

    public List<EggInfo> logEggInfoList;
    private UI_EggHatchingAnimationList GetCurrentNewEgg(EventFightInfo para)
    {
        UI_EggHatchingAnimationList rtnItem = null;
        var lst = m_CurBox.m_EggGOList;
        // Scans the whole list without stopping, so with duplicate IDs the last match wins;
        // returns null when nothing matches.
        for (int index = 0; index < lst.Count; index++)
        {
            var item = lst[index];
            if (para.EggID == item.EggID)
            {
                rtnItem = item;
            }
        }
        return rtnItem;
    }

    /// <summary>
    /// 在游戏中胜利了，提示会有小鸡破壳而出
    /// </summary>
    private void PlayHatchingChickAnimation(EventFightInfo arg0)
    {
    }

    /// <summary>
    /// 破壳动画
    /// </summary>
    private void PlayEggCrackAnimation(EventFightInfo arg0)
    {
    }

    /// <summary>
    /// 生成egg
    /// </summary>
    private void CreateEgg(EventFightInfo arg0, UI_EggBoxPos box, List<UI_EggHatchingAnimationList> goList)
    {
        if (arg0.ShowEggList.Count > 0)
        { //取下DifficultyDataTableInfo信息
            var curInfo = arg0.CurrentInfo;
            // An empty position list stops with an error before any egg is placed.
            if (curInfo.ShowEggPositionList.Count == 0)
            {
                Debug.LogErrorFormat("{0} eggPos.TopEggPositionList.Count == 0", Time.time);
                return;
            }
            // Egg i uses slot i and position i, so box.m_EggPosList and ShowEggPositionList must
            // each be at least as long as ShowEggList.
            for (int i = 0; i < arg0.ShowEggList.Count; i++)
            {
                var eggInfo = arg0.ShowEggList[i];
                var egg = box.m_EggPosList[i];
                var id = eggInfo.ID;
                egg.EggID = id;
                egg.transform.localPosition = curInfo.ShowEggPositionList[i];
                egg.CreateEgg(eggInfo, eggInfo.EggPrefab, id, goList);
            }
        }
    }
}
