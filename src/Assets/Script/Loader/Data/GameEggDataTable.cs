/*
 * Unlock rows for roles, keyed by AutoID: each says whether coins or a reached level unlock the
 * role, gives the count needed and carries a score.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEggDataTable : ScriptableObject
{
    public List<GameEggDataTableInfo> m_GameEggDataTableList = new List<GameEggDataTableInfo>();
}
[System.Serializable]
public class GameEggDataTableInfo
{
    [Tooltip("角色Id")]
    public int AutoID;

    [Tooltip("解锁条件")]
    public GameEggConditionEnum m_GameEggConditionEnum;

    [Tooltip("金币数或关卡数")]
    public int NeedCount;

    public int Score;
}

public enum GameEggConditionEnum
{
    Coin,
    Level
}
