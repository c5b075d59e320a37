/*
 * Static player and session state combined with egg-building logic. Language, alert flag, iOS ad
 * state, coins and best level are re-read from PlayerPrefs on every get and written back on set.
 * Level ID, scores, lottery count, GUID and the ad countdown live only in memory. For the current
 * level, eggs are built from the LoadGameConfigDB tables, the saved winning eggs and the
 * probability helper, then broadcast as a CreateEgg fight event. Spawned eggs are tracked in
 * CurrentSpawnEggGO so GetEggInfo can pick the one still in play.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerAccountDB
{
    /// <summary>
    /// The getter reloads from PlayerPrefs with default 0, so the initializer value 1 is never
    /// returned.
    /// </summary>
    static int m_Language = 1;

    public static int Language
    {
        get
        {
            m_Language = PlayerPrefs.GetInt("Language", 0);
            return m_Language;
        }
    }
    public static void SetLanguage(int v)
    {
        m_Language = v;
        PlayerPrefs.SetInt("Language", m_Language);
    }


    /// <summary>
    /// Memory only; it goes back to 0 whenever the app restarts.
    /// </summary>
    static int m_OpenApp = 0;
    public static int OpenApp
    {
        get
        {
            return m_OpenApp;
        }
    }
    public static void SetOpenApp(int v)
    {
        m_OpenApp = v;
    }

    static string m_PlayerAccountGUID = string.Empty;
    public static string PlayerAccountGUID
    {
        get
        {
            return m_PlayerAccountGUID;
        }
    }
    public static void SetPlayerAccountGUID(string playerAccountGUID)
    {
        m_PlayerAccountGUID = playerAccountGUID;
    }

    /// <summary>
    /// Does nothing when no lottery UI instance exists.
    /// </summary>
    public static void Start_1HourCountdown()
    {
        if (UI_EggLotteryManage.Instance != null)
        {
            UI_EggLotteryManage.Instance.Start_1HourCountdown();
        }
    }


    /// <summary>
    /// Current level ID, used as the AutoID key for the difficulty row lookup. It starts at 1 every
    /// session.
    /// </summary>
    static int m_CurrentAutoID = 1;
    public static int CurrentAutoID
    {
        get
        {
            return m_CurrentAutoID;
        }
    }
    public static void SetCurrentAutoID(int v)
    {
        m_CurrentAutoID = v;
    }
    /// <summary>
    /// Zero and negative amounts are ignored, so the level never goes down through this method.
    /// </summary>
    public static void AddToCurrentAutoID(int add)
    {
        if (add > 0)
        {
            m_CurrentAutoID += add;
            Debug.LogFormat("Level:{0}", CurrentAutoID);
        }
    }

    static int m_CanShowAlert = 0;
    public static int CanShowAlert
    {
        get
        {
            m_CanShowAlert = PlayerPrefs.GetInt("CanShowAlert", 0);
            return m_CanShowAlert;
        }
    }
    public static void SetCanShowAlert(int v)
    {
        m_CanShowAlert = v;
        PlayerPrefs.SetInt("CanShowAlert", v);
    }

    static int m_iosAdState = 1;
    public static int iosAdState
    {
        get
        {
            m_iosAdState = PlayerPrefs.GetInt("iosAdState", 0);
            return m_iosAdState;
        }
    }
    public static void SetiosAdState(int v)
    {
        m_iosAdState = v;
        PlayerPrefs.SetInt("iosAdState", v);
    }


    /// <summary>
    /// Reads return 100 until a coin value has been saved.
    /// </summary>
    static int m_CurrentCoin = 1;
    public static int CurrentCoin
    {
        get
        {
            m_CurrentCoin = PlayerPrefs.GetInt("CurrentCoin", 100);
            return m_CurrentCoin;
        }
    }
    /// <summary>
    /// Adds to the saved value and clamps at 0. For example, 30 saved plus -50 stores 0, not -20.
    /// </summary>
    public static void AddCurrentCoin(int v)
    {
        m_CurrentCoin = CurrentCoin + v;
        if (m_CurrentCoin < 0)
        {
            m_CurrentCoin = 0;
        }
        PlayerPrefs.SetInt("CurrentCoin", m_CurrentCoin);
    }
    public static void SetCurrentCoin(int v)
    {
        m_CurrentCoin = v;
        PlayerPrefs.SetInt("CurrentCoin", m_CurrentCoin);
    }


    /// <summary>
    /// Defaults to 1 on read. The setter overwrites without comparing, so callers decide whether a
    /// new value is really a best.
    /// </summary>
    static int m_BestLevel = 1;
    public static int BestLevel
    {
        get
        {
            m_BestLevel = PlayerPrefs.GetInt("BestLevel", 1);
            return m_BestLevel;
        }
    }
    public static void SetBestLevel(int v)
    {
        m_BestLevel = v;
        PlayerPrefs.SetInt("BestLevel", m_BestLevel);
    }

    static int m_CurrentTotalScore = 0;
    public static int CurrentTotalScore
    {
        get
        {
            return m_CurrentTotalScore;
        }
    }
    public static void SetCurrentTotalScore(int v)
    {
        m_CurrentTotalScore = v;
    }
    /// <summary>
    /// Only positive amounts are added.
    /// </summary>
    public static void AddCurrentTotalScore(int addScore)
    {
        if (addScore > 0)
        {
            m_CurrentTotalScore += addScore;
        }
    }

    public static Sprite SystemEmptySprite = null;


    /// <summary>
    /// Returns an empty row and logs an error when the loader is missing. It returns null when the
    /// loader finds no row for the level and has no last-row fallback.
    /// </summary>
    public static DifficultyDataTableInfo GetDifficultyInfo()
    {
        DifficultyDataTableInfo info = new DifficultyDataTableInfo();

        if (LoadGameConfigDB.Instance != null)
        {
            info = LoadGameConfigDB.Instance.GetDifficultyDataTableInfo(CurrentAutoID);
        }
        else
        {
            Debug.LogError("LoadGameConfigDB.Instance is null");
        }

        return info;
    }

    /// <summary>
    /// Builds ShowEggCount eggs, or one egg when no row is given. It returns an empty list when the
    /// loader is missing.
    /// </summary>
    public static List<EggInfo> GetShowEggList(DifficultyDataTableInfo paraInfo)
    {
        List<EggInfo> lst = new List<EggInfo>();
        if (LoadGameConfigDB.Instance != null)
        {
            int cout = 1;
            if (paraInfo != null)
            {
                cout = paraInfo.ShowEggCount;
            }

            for (int i = 0; i < cout; i++)
            {
                lst.Add(GetEggPrefabNew());
            }
        }
        else
        {
            Debug.LogError("LoadGameConfigDB.Instance is null");
        }
        return lst;
    }

    /// <summary>
    /// Each saved winning-egg value is reduced by 1 before it is matched against prefab IDs. A type
    /// index of 0 takes the first prefab from the full list; any other index does a random pick
    /// within the filtered list, falling back to the filtered list's first entry if that pick
    /// returns null.
    /// </summary>
    static EggInfo GetEggPrefabNew()
    {

        List<int> lstDBHaveEgg = PlayerWinningEggDAO.Instance.GetWinningEgg();
        for (int i = 0; i < lstDBHaveEgg.Count; i++)
        {
            lstDBHaveEgg[i]--;
        }

        List<EggInfo> lst = LoadGameConfigDB.Instance.GetEggPrefabList();
        lst = GetJoinWinList(lstDBHaveEgg, lst);

        EggInfo item = null;

        if (lst.Count > 0)
        {
            int itemIndex = PlayerWinningEggProbability.Instance.GetEggTypeRandomIndex();
            if (itemIndex == 0)
            {
                item = LoadGameConfigDB.Instance.GetEggPrefabList()[0];
            }
            else
            {
                item = PlayerWinningEggProbability.Instance.GetEggRandom(lst);
            }

            if (item == null)
            {
                item = lst[0];
            }
        }

        // Copies the chosen prefab's fields into a new EggInfo with a random AutoID from 1000 to
        // 2999, since the int Range excludes its maximum.
        EggInfo resultInfo = new EggInfo()
        {
            AutoID = UnityEngine.Random.Range(1000, 3000),
            ID = item.ID,
            EggPrefab = item.EggPrefab,
            EggLotteryProbability = item.EggLotteryProbability,
            EggIcon = item.EggIcon,
            DashBoardEggCount = item.DashBoardEggCount,
            GridSpacing_Egg_0To1_Fixed = item.GridSpacing_Egg_0To1_Fixed,

            GridSpacing_Egg2_1To2_Min = item.GridSpacing_Egg2_1To2_Min,
            GridSpacing_Egg2_1To2Max = item.GridSpacing_Egg2_1To2Max,
            GridSpacing_Egg3_Fixed = item.GridSpacing_Egg3_Fixed,
            DashBoardPointer_1 = item.DashBoardPointer_1,
            DashBoardPointer_2 = item.DashBoardPointer_2,

            EggCard = item.EggCard,
            Score = item.Score,
            EggPositionList = item.EggPositionList,
            LevelInfo = item.LevelInfo,

            EggGO = item.EggGO
        };

        return resultInfo;
    }

    /// <summary>
    /// With zero or one saved entry, only the first prefab is allowed. Otherwise the prefabs whose
    /// ID appears in the saved list are kept, in prefab order; for example, saved values [3,5] keep
    /// prefabs 3 and 5.
    /// </summary>
    static List<EggInfo> GetJoinWinList(List<int> lstDBHaveEgg, List<EggInfo> lst)
    {
        List<EggInfo> resutlList = new List<EggInfo>();

        if (lstDBHaveEgg.Count <= 1)
        {
            EggInfo item = lst[0];
            resutlList.Add(item);
        }
        else
        {
            for (int i = 0; i < lst.Count; i++)
            {
                EggInfo item = lst[i];
                if (lstDBHaveEgg.Contains(item.ID))
                {
                    resutlList.Add(item);
                }
            }
        }

        return resutlList;
    }


    /// <summary>
    /// CurrentInfo gets the caller's row as given, including null.
    /// </summary>
    public static void SendEvent_CreateEgg(DifficultyDataTableInfo paraInfo)
    {
        EventFightInfo info = new EventFightInfo();
        info.CMD = EnumFightCMD.CreateEgg;
        info.ShowEggList = GetShowEggList(paraInfo);

        info.CurrentInfo = paraInfo;
        SendCommonEvent.Instance.SendEvent_GameFight(info);
    }

    /// <summary>
    /// Eggs currently spawned in the scene, added and cleared by callers; GetEggInfo searches it.
    /// </summary>
    public static List<EggInfo> CurrentSpawnEggGO = new List<EggInfo>();

    public static void AddCurrentSpawnEggGO(EggInfo info)
    {
        CurrentSpawnEggGO.Add(info);
    }

    public static void ClearCurrentSpawnEggGO()
    {
        CurrentSpawnEggGO.Clear();
    }

    private static int m_EggInfoCount = 0;

    /// <summary>
    /// GetEggIndexRandom is called, which advances the call counter. The returned object is the
    /// same instance held in CurrentSpawnEggGO, so setting its positions and level row also changes
    /// the tracked egg.
    /// </summary>
    public static EggInfo GetEggInfo(bool isRight)
    {
        EggInfo info = new EggInfo();


        DifficultyDataTableInfo difInfo = GetDifficultyInfo();

        int itemIndex = GetEggIndexRandom();

        info = GetEggFromCurrentSpawnEggGO();

        int dashBoardEggCount = info.DashBoardEggCount;

        info.EggPositionList = info.GetEggPosition(dashBoardEggCount, isRight);
        info.LevelInfo = difInfo;


        return info;
    }

    /// <summary>
    /// Scans the whole list and keeps the last egg whose EggGO.Status is not 2; for example,
    /// statuses [1,2,0] pick the third egg. It returns a new empty EggInfo when none qualifies.
    /// </summary>
    static EggInfo GetEggFromCurrentSpawnEggGO()
    {
        EggInfo info = new EggInfo();
        for (int i = 0; i < CurrentSpawnEggGO.Count; i++)
        {
            EggInfo item = CurrentSpawnEggGO[i];
            if (item.EggGO.Status != 2)
            {
                info = item;
            }
        }
        return info;
    }

    /// <summary>
    /// Only the first read of EggInfoCallCount in the session gives 0. Later calls return 1 to 8,
    /// because the int Range excludes 9.
    /// </summary>
    static int GetEggIndexRandom()
    {
        int itemIndex = 0;

        if (EggInfoCallCount == 1)
        {
            itemIndex = 0;
        }
        else
        {
            itemIndex = UnityEngine.Random.Range(1, 9);

        }

        return itemIndex;
    }

    public static int EggPositionLast = 0;
    /// <summary>
    /// Every read increments the counter, so even a logging read changes what GetEggIndexRandom
    /// does next.
    /// </summary>
    public static int EggInfoCallCount
    {
        get
        {
            m_EggInfoCount++;
            return m_EggInfoCount;
        }
    }

    /// <summary>
    /// Session-only count; AddLotteryCount also accepts negative amounts.
    /// </summary>
    static int m_LotteryCount = 0;
    public static int LotteryCount
    {
        get
        {
            return m_LotteryCount;
        }
    }
    public static void SetLotteryCount(int v)
    {
        m_LotteryCount = v;
    }
    public static void AddLotteryCount(int add)
    {
        m_LotteryCount += add;
    }

    public static void ComeOnAgain_1V1()
    {

    }
    public static void Play_ShakeCamera()
    {

    }
    public static int MapCenterPosition = 10;

    public static int DefautLotteryCount = 2;


    public static int LookADCurrentSeconds = 120;//2分钟

    /// <summary>
    /// Decrements before returning, so starting from 120 the first call returns 119.
    /// </summary>
    public static int CountDownLookADCurrentSeconds()
    {
        LookADCurrentSeconds--;
        return LookADCurrentSeconds;
    }

    public static void Set_LookADCurrentSeconds(int t)
    {
        LookADCurrentSeconds = t;
    }
    static int date = 0;

    /// <summary>
    /// Saved in round-trip "o" format so GetCommentDate can parse it back.
    /// </summary>
    public static void SaveConmentDate()
    {
        DateTime dt = DateTime.Now;
        PlayerPrefs.SetString("Today", dt.ToString("o"));
    }

    /// <summary>
    /// Returns 1 when no date is saved or the saved local date differs from today by year, month or
    /// day, and 0 on the same day. For example, a save at 23:59 and a check at 00:01 the next day
    /// gives 1.
    /// </summary>
    public static int GetCommentDate
    {
        get
        {
            string Todaty = PlayerPrefs.GetString("Today", null);
            if (string.IsNullOrEmpty(Todaty))
            {
                date = 1;
            }
            else
            {
                DateTime oldDatetime = DateTime.Parse(Todaty);
                Debug.Log(oldDatetime.Date);

                DateTime dt = DateTime.Now;

                if (oldDatetime.Year != dt.Year || oldDatetime.Month != dt.Month || oldDatetime.Day != dt.Day)
                {
                    date = 1;
                }
                else
                {
                    date = 0;
                }
            }
            return date;
        }
    }

}
