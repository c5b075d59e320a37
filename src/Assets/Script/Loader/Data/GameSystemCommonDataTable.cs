/*
 * Shared assets held in a ScriptableObject: a blank sprite and one EggInfo row per egg. A row
 * bundles the egg's prefab, icon, pointer and card sprites, dial egg count, spacing values and
 * score. It also holds a level row, a hatching animation reference and the start and end of its
 * lottery probability range. GetEggPosition returns a new list that MapManager fills for the
 * chosen side.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSystemCommonDataTable : ScriptableObject
{
    [Tooltip("空白图片")]
    public Sprite SystemEmptySprite;

    public List<EggInfo> EggPrefabList = new List<EggInfo>();
}
[System.Serializable]
public class EggInfo
{
    public int AutoID;

    public int ID;

    public GameObject EggPrefab;

    [Tooltip("抽奖概率")]
    public int EggLotteryProbability;

    public Sprite EggIcon;

    [Tooltip("表盘上蛋的数量")]
    public int DashBoardEggCount;

    public int GridSpacing_Egg_0To1_Fixed;

    public int GridSpacing_Egg2_1To2_Min;

    public int GridSpacing_Egg2_1To2Max;

    public int GridSpacing_Egg3_Fixed;

    public Sprite DashBoardPointer_1;

    public Sprite DashBoardPointer_2;

    public Sprite EggCard;

    public int Score;

    public List<int> EggPositionList = new List<int>();

    public DifficultyDataTableInfo LevelInfo;

    public UI_EggHatchingAnimationList EggGO;

    //概率区间
    public int ProbabilityStart;
    public int ProbabilityEnd;

    public List<int> GetEggPosition(int dashBoardEggCount, bool isRight)
    {
        List<int> lst = new List<int>();
        MapManager.Instance.StartCountPos(isRight, lst);
        return lst;
    }
}
