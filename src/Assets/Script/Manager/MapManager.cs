/*
 * Picks egg grid positions on the left (1 to 9) or the right (12 to 20) half, in runs spaced 3
 * apart. Values used by the previous call are left out, and duplicates and non-positive values are
 * skipped. Drawing repeats until at least three positions are collected. The result is then stored
 * as the previous list for the next call.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapManager
{
    public static MapManager Instance = new MapManager();

    /// <summary>
    /// Positions from the previous StartCountPos call, all excluded from the next draw.
    /// </summary>
    public List<int> m_PreMapList = new List<int>();

    public MapManager()
    {

    }
    /// <summary>
    /// True selects the right half. The caller's list object itself becomes m_PreMapList, so
    /// passing the same list again clears the exclusion set in the Clear call.
    /// </summary>
    public void StartCountPos(bool leftOrRight, List<int> lstPos)
    {

        lstPos.Clear();
        if (leftOrRight)
        {
            CountRandomPos_Right(0, lstPos, m_PreMapList);
        }
        else
        {
            CountRandomPos_Left(0, lstPos, m_PreMapList);
        }

        m_PreMapList = lstPos;
    }
    /// <summary>
    /// Draws 12 to 20 (the int Range excludes max + 1). From 17 to 20 it steps down twice, at 15 or
    /// 16 it adds one step below and one above, and at 12 or 13 it steps up twice; 14 adds only
    /// itself. For example, 18 gives 18, 15, 12. Because a whole run is added at once, the list can
    /// end with more than three values, such as 14 then 18, 15, 12.
    /// </summary>
    static void CountRandomPos_Right(int prePos, List<int> lstPos, List<int> preMapList)
    {
        int min = 12;
        int max = 20;
        int big = 3;
        int itemp = UnityEngine.Random.Range(min, max + 1);
        AddToNewList(lstPos, itemp, preMapList);
        if (itemp >= 17 && itemp <= 20)
        {
            int item1 = itemp - big;
            AddToNewList(lstPos, item1, preMapList);
            int item2 = item1 - big;
            AddToNewList(lstPos, item2, preMapList);
        }
        else if (itemp >= 15 && itemp <= 16)
        {
            int item1 = itemp - big;
            AddToNewList(lstPos, item1, preMapList);
            int item2 = itemp + big;
            AddToNewList(lstPos, item2, preMapList);
        }
        else if (itemp >= 12 && itemp <= 13)
        {
            int item1 = itemp + big;
            AddToNewList(lstPos, item1, preMapList);
            int item2 = item1 + big;
            AddToNewList(lstPos, item2, preMapList);
        }

        if (lstPos.Count < 3)
        {
            int lstPrePos = 0;
            if (lstPos.Count > 0)
            {
                lstPrePos = lstPos[lstPos.Count - 1];
            }
            CountRandomPos_Right(lstPrePos, lstPos, preMapList);
        }
    }

    /// <summary>
    /// Draws 1 to 9 and uses the area lists to choose the run direction. Every draw belongs to one
    /// area, so 8 gives 8, 5, 2 and 2 gives 2, 5, 8. It recurses only when exclusions or duplicates
    /// left fewer than three positions.
    /// </summary>
    static void CountRandomPos_Left(int prePos, List<int> lstPos, List<int> preMapList)
    {

        int min = 1;
        int max = 9;

        int big = 3;

        int itemp = UnityEngine.Random.Range(min, max + 1);

        AddToNewList(lstPos, itemp, preMapList);
        if (MapLeftArea_3().Contains(itemp))
        {
            int item1 = itemp - big;
            AddToNewList(lstPos, item1, preMapList);
            int item2 = item1 - big;
            AddToNewList(lstPos, item2, preMapList);
        }

        if (MapLeftArea_2().Contains(itemp))
        {
            int item1 = itemp - big;
            AddToNewList(lstPos, item1, preMapList);
            int item2 = itemp + big;
            AddToNewList(lstPos, item2, preMapList);
        }

        if (MapLeftArea_1().Contains(itemp))
        {
            int item1 = itemp + big;
            AddToNewList(lstPos, item1, preMapList);
            int item2 = item1 + big;
            AddToNewList(lstPos, item2, preMapList);
        }

        if (lstPos.Count < 3)
        {
            int lstPrePos = 0;
            if (lstPos.Count > 0)
            {
                lstPrePos = lstPos[lstPos.Count - 1];
            }
            CountRandomPos_Left(lstPrePos, lstPos, preMapList);
        }

    }

    /// <summary>
    /// A value is dropped if the previous call used it, it is 0 or less, or it is already in the
    /// list.
    /// </summary>
    static void AddToNewList(List<int> lstPos, int c, List<int> preMapList)
    {
        if (preMapList.Contains(c))
        {
        }
        else
        {
            if (c > 0 && !lstPos.Contains(c))
            {
                lstPos.Add(c);
            }
        }
    }

    /// <summary>
    /// Top band 7 to 9, whose runs step downward.
    /// </summary>
    static List<int> MapLeftArea_3()
    {
        return new List<int>() { 7, 8, 9 };
    }

    static List<int> MapLeftArea_2()
    {
        return new List<int>() { 4, 5, 6 };
    }

    static List<int> MapLeftArea_1()
    {
        return new List<int>() { 1, 2, 3 };
    }
}
