/*
 * Rotates a pointer around a ring of 44 equal slots toward egg slots and picks the eggs for each
 * round. While GameStart is true, Update turns ZhiZhenObj toward target. Within 1 degree it calls
 * ResetTarget, which either aims at the next egg in IndexLst or draws a new round through ShowLst.
 * ClickGoBtn toggles GameStart, and stopping the pointer counts as a success and also draws a new
 * round.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Controller : MonoBehaviour
{
    public Transform ZhiZhenObj;
    public bool GameStart;
    public float turnSpeed;
    public float target;

    public float CurrentPst;
    public Transform[] Egglst;
    public int[] IndexLst;
    public int LastIndex;
    public int index;
    public bool IsRight = true;
    public int SusscesCount;
    public int[] interval = new int[] { 9, 6, 4 };//设置时间差
    public int EggCount =  1;//蛋的个数
    public int DefaltEggCount;
    private int mCurrentPos;//当前位于第几个蛋，当前位置等于0
    private List<int> mLastPosList = new List<int>();//上次位置

    // Use this for initialization
    void Start()
    {
        IndexLst = new int[EggCount];

        SetEngle();
        SetEggShow(RandomIndex());

        DefaltEggCount = EggCount;
    }





    // Update is called once per frame
    void Update()
    {
        if (GameStart)
        {
            ZhiZhenObj.rotation = Quaternion.RotateTowards(ZhiZhenObj.rotation, Quaternion.Euler(180, 0, target), turnSpeed * Time.deltaTime);
            // end is the gap between the pointer's local z angle, offset by 180, and target; at 1
            // degree or less the next target is chosen.
            float end = Mathf.Abs(ZhiZhenObj.localEulerAngles.z - 180 - target);
            if (end <= 1)
            {
                ResetTarget();
            }
        }
    }


    public void ClickGoBtn()
    {
        Debug.Log(PlayerAccountDB.GetDifficultyInfo().GetEggPosition(0, mLastPosList));

        if (!GameStart)
        {
            GameStart = true;
        }
        else
        {
            GameStart = false;

            Debug.Log("Win ****");

            SusscesCount++;

            ShowLst();

        }
    }


    private void SetEngle()
    {
        // 44 slots of about 8.18 degrees each. Egg i sits at slot i+1, and from index 10 on at
        // slot i+2, which leaves slot 11 empty.
        float engle = 360f / 44;

        for (int i = 0; i < Egglst.Length; i++)
        {
            Egglst[i].localEulerAngles = new Vector3(0, 0, engle * (i + 1));
            if (i >= 10)
            {
                Egglst[i].localEulerAngles = new Vector3(0, 0, engle * (i + 2));
            }
        }
    }

    public void SetEggShow(int index)
    {
        Egglst[index].gameObject.SetActive(true);

        // Aims just past the egg: for index 12, target = 8.18 × 14 + 1 ≈ 115.5 degrees. If the
        // pointer is already beyond that, it aims at slot 12 (≈ 98.2) instead and IsRight becomes
        // false.
        target =360f / 44 * (index+ 2) +1;
        IsRight = true;

        if (ZhiZhenObj.localEulerAngles.z - 180 > target)
        {
            IsRight = false;
            target = 360f / 44 * index ;
        }
    }

    public int RandomIndex()
    {
        // Integer Random.Range excludes 20, so the first egg lands at index 11 to 19.
        index = Random.Range(11, 20);
        LastIndex = index;
        IndexLst[0] = index;
        return index;
    }

    public int RandomIndex_1(int a)
    {
        index = Random.Range(1, 20);
        // An index within a of the last one is pushed at least a away. Example: for LastIndex 15
        // and a 9 there is no room upward (4 < 9), so index becomes 15 minus 9 to 14, that is 1 to
        // 6.
        if (Mathf.Abs(index - LastIndex) < a)
        {
            if (19 - LastIndex >= a)
            {
                index = LastIndex + Random.Range(a, 19 - LastIndex);
            }
            if (19 - LastIndex < a)
            {
                index = LastIndex - Random.Range(a, LastIndex);
            }
        }
        LastIndex = index;
        return index;
    }

    public void ShowLst()
    {
        SusscesCount = 0;
        DefaltEggCount = EggCount;
        IndexLst = new int[EggCount];

        CurrentPst = target;
        if (IsRight)
        {
            target = 0;
        }
        else
        {
            target = 180;
        }


        for (int i = 0; i < Egglst.Length; i++)
        {
            Egglst[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < EggCount; i++)
        {
            // interval holds one spacing per egg, so EggCount can be at most 3.
            IndexLst[i] = RandomIndex_1(interval[i]);
        }

        for (int n = 1; n < EggCount; n++)
        {
            for (int i = 0; i < EggCount - 1; i++)
            {
                if (IndexLst[i] > IndexLst[i + 1])
                {
                    int k = IndexLst[i];
                    IndexLst[i] = IndexLst[i + 1];
                    IndexLst[i + 1] = k;
                }
            }
        }


        for (int i = 0; i < EggCount; i++)
        {
            for (int j = 0; j < Egglst.Length; j++)
            {
                if (IndexLst[i] == j)
                {
                    Egglst[j].gameObject.SetActive(true);
                }
            }
        }

        // Walks from the last index down; each index whose slot angle is below CurrentPst, the
        // previous target, is swapped toward the front while it is larger than its left neighbour.
        for (int i = EggCount - 1; i > 0; i--)
        {
            if (360f / 44 * IndexLst[i] < CurrentPst)
            {
                for (int j = i; j > 0; j--)
                {
                    if (IndexLst[j] > IndexLst[j - 1])
                    {
                        int k = IndexLst[j];
                        IndexLst[j] = IndexLst[j - 1];
                        IndexLst[j - 1] = k;
                    }
                }
            }
        }

        target = 360f / 44 * (IndexLst[0]+ 2)+ 1;
        IsRight = true;

        if (ZhiZhenObj.localEulerAngles.z - 180 > target)
        {
            IsRight = false;
            target = 360f / 44 * IndexLst[0] ;
        }

    }


    public void SetTarget(int ind)
    {
        for (int i = 0; i < ind; i++)
        {
            // Hides the eggs already reached, then aims at IndexLst[SusscesCount] with the same
            // overshoot rule as SetEggShow.
            Egglst[IndexLst[i]].gameObject.SetActive(false);
        }

        target = 360f / 44 * (IndexLst[SusscesCount] + 2) + 1;
        IsRight = true;

        if (ZhiZhenObj.localEulerAngles.z - 180 > target)
        {
            IsRight = false;
            target = 360f / 44 * IndexLst[SusscesCount];
        }
    }


    public void ResetTarget()
    {
        SusscesCount++;

        // Aims at the next egg while some remain. After the last egg, or if EggCount changed since
        // the round began, a new round is drawn.
        if (DefaltEggCount == EggCount && SusscesCount < DefaltEggCount)
        {
            SetTarget(SusscesCount);
        }
        else
        {
            ShowLst();
        }

    }




}
