/*
 * Picks eggs at random with UnityEngine.Random: uniformly from a list, between two egg types by an
 * AppConfig percentage, or by weighted draw. The weighted draw first lays each item's
 * EggLotteryProbability end to end as ranges on 0–100, then finds the range that holds a roll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerWinningEggProbability
{
    public List<EggInfo> allItems = new List<EggInfo>();
    public static PlayerWinningEggProbability Instance = new PlayerWinningEggProbability();

    public EggInfo GetEggRandom(List<EggInfo> lst)
    {
        allItems = lst;
        EggInfo egg = new EggInfo();
        // Integer Random.Range excludes its maximum, so index falls in 0..Count-1.
        int index = UnityEngine.Random.Range(0, lst.Count);
        if(index >= lst.Count)
        {
            index = lst.Count - 1;
        }
        egg = lst[index];
        return egg;
    }

    /// <summary>
    /// 0 小黄鸡 1 彩蛋
    /// </summary>
    public int GetEggTypeRandomIndex()
    {
        int type = 0;
        int value = UnityEngine.Random.Range(0,100);
        int xiaoHuangJIGaiLv = AppConfig.XiaoHuangJiCaiDanGaiLv;
        // value is 0..99, so the threshold is the percent chance of type 0: a threshold of 70
        // gives 0 on rolls 0–69.
        if(value < xiaoHuangJIGaiLv)
        {
            type = 0;
        }
        else
        {
            type = 1;
        }
        return type;
    }

    public EggInfo GetTopEggRandom(List<EggInfo> lst)
    {
        EggInfo egg = new EggInfo();
        //1 先获得区间=》总共概率
        HandleProbabilityStartEnd(lst);
        //2 获得概率   类似漏油
        int Probability = UnityEngine.Random.Range(0, 100);
        // The loop starts at index 1, so the first list entry never wins. Ranges are inclusive at
        // both ends: with weights 30 and 50 at indices 1 and 2, the ranges are 0–30 and 30–80, a
        // roll of 30 picks index 1, and a roll above 80 returns the new empty EggInfo.
        for (int i = 1; i < lst.Count; i++)
        {
            EggInfo item = lst[i];
            if(Probability>=item.ProbabilityStart && Probability<= item.ProbabilityEnd)
            {
                return item;
            }
        }
        return egg;
    }

    private void HandleProbabilityStartEnd(List<EggInfo> lst)
    {
        int probabilityAll = 0;
        for (int i = 1; i < lst.Count; i++)
        {
            EggInfo item = lst[i];
            probabilityAll = probabilityAll + item.EggLotteryProbability;

            if (i == 1)
            {
                item.ProbabilityStart = 0;
                item.ProbabilityEnd = item.EggLotteryProbability;
            }
            else
            {
                EggInfo before = lst[i - 1];
                item.ProbabilityStart = before.ProbabilityEnd;
                item.ProbabilityEnd = item.ProbabilityStart + item.EggLotteryProbability;
            }
        }
    }

    private int GetEggABC_old()
    {
        int resultID = 0;
        float totalProbability = 100f;
        foreach (EggInfo item in allItems)
        {
            float rndValue = UnityEngine.Random.Range(0f, totalProbability);
            if (rndValue <= item.EggLotteryProbability)
            {
                resultID = item.ID;
                break;
            }
            totalProbability -= item.EggLotteryProbability;
        }
        return resultID;
    }
}
