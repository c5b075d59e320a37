/*
 * Per-level rows kept in a ScriptableObject asset. GetEggPosition passes true to MapManager when
 * currentPos is below PlayerAccountDB.MapCenterPosition and lets it fill a fresh list. It then
 * replaces lastPosList's contents with the same values and returns the fresh list, so the caller
 * ends up holding two lists with equal contents.
 */
using UnityEngine;
using System.Collections.Generic;

public class DifficultyDataTable : ScriptableObject
{
    public List<DifficultyDataTableInfo> m_DifficultyDataTableList = new List<DifficultyDataTableInfo>();
}
[System.Serializable]
public class DifficultyDataTableInfo
{
    [Tooltip("关卡Id")]
    public int AutoID;

    [Tooltip("显示蛋的数量")]
    public int ShowEggCount;

    [Tooltip("指针转速(度/秒)")]
    public float CursorMoveSpeed;

    [Tooltip("蛋在盒子里的位置")]
    public List<Vector3> ShowEggPositionList = new List<Vector3>();

    /// <summary>
    /// 当前位置在地图中心左边时向右找位置，否则向左
    /// </summary>
    public List<int> GetEggPosition(int currentPos, List<int> lastPosList)
    {
        List<int> lst = new List<int>();
        MapManager.Instance.StartCountPos(currentPos < PlayerAccountDB.MapCenterPosition, lst);
        lastPosList.Clear();
        lastPosList.AddRange(lst);
        return lst;
    }
}
