/*
 * Scene component that exposes itself through a static Instance and holds the game's configuration
 * tables. Awake loads the difficulty, common, egg and text assets from Resources. Start hands the
 * common table's empty sprite to PlayerAccountDB. The remaining methods are lookups over those
 * tables. PlayerAccountDB checks Instance before using it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadGameConfigDB : MonoBehaviour
{
    /// <summary>
    /// Stays null until a LoadGameConfigDB component awakes; static callers check it before use.
    /// </summary>
    public static LoadGameConfigDB Instance = null;

    [Tooltip("程序自动加载，运行起来可以看到赋值")]
    public DifficultyDataTable m_DifficultyDataTable;

    [Tooltip("程序自动加载，运行起来可以看到赋值")]
    public GameSystemCommonDataTable m_GameSystemCommonDataTable;


    [Tooltip("程序自动加载，运行起来可以看到赋值")]
    public GameEggDataTable m_GameEggDataTable;

    public GameTextDataTable m_ChangeLanguage;


    /// <summary>
    /// Loading in Awake makes the tables ready before any Start method runs. Resources.Load returns
    /// null for an asset it cannot find.
    /// </summary>
    private void Awake()
    {
        Instance = this;

        m_DifficultyDataTable = Resources.Load<DifficultyDataTable>("DifficultyDataTable");
        m_GameSystemCommonDataTable = Resources.Load<GameSystemCommonDataTable>("GameSystemCommonDataTable");

        m_GameEggDataTable = Resources.Load<GameEggDataTable>("GameEggDataTable");

        m_ChangeLanguage = Resources.Load<GameTextDataTable>("GameTextDataTable");

    }

    // Use this for initialization
    void Start()
    {
        if (Instance != null)
        {
            Instance = this;
        }

        // Requires the common table asset to have loaded.
        PlayerAccountDB.SystemEmptySprite = m_GameSystemCommonDataTable.SystemEmptySprite;
    }


    /// <summary>
    /// Falls back to a new empty EggInfo when there are no prefabs.
    /// </summary>
    public EggInfo GetDefaultEggInfo()
    {
        List<EggInfo> lst = GetEggPrefabList();
        if (lst.Count > 0)
        {
            return GetEggPrefabList()[0];
        }
        else
        {
            return new EggInfo();
        }
    }

    public List<EggInfo> GetEggPrefabList()
    {
        if (m_GameSystemCommonDataTable != null)
        {
            return m_GameSystemCommonDataTable.EggPrefabList;
        }
        return new List<EggInfo>();
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching ID, or a new entry with ID 0 and
    /// no strings when none matches.
    /// </summary>
    public GameTextDataTableInfo GetLanguageInfo(int id)
    {
        GameTextDataTableInfo info = new GameTextDataTableInfo();
        for (int i = 0; i < m_ChangeLanguage.TextDataTable.Count; i++)
        {
            GameTextDataTableInfo item = m_ChangeLanguage.TextDataTable[i];
            if (item.GameTextGUID == id)
            {
                info = item;
                return info;
            }
        }
        return info;
    }


    public List<DifficultyDataTableInfo> GetDifficultyDataTableList()
    {
        if (m_DifficultyDataTable != null)
        {
            return m_DifficultyDataTable.m_DifficultyDataTableList;
        }
        return new List<DifficultyDataTableInfo>();
    }


    /// <summary>
    /// An exact AutoID match wins. Failing that, an ID at or past the row count gets the last row,
    /// and a smaller unmatched ID gets null. For example, with 20 rows, 25 maps to the last row and
    /// 0 to null.
    /// </summary>
    public DifficultyDataTableInfo GetDifficultyDataTableInfo(int autoID)
    {
        DifficultyDataTableInfo info = null;
        if (m_DifficultyDataTable.m_DifficultyDataTableList.Count > 0)
        {
            for (int i = 0; i < m_DifficultyDataTable.m_DifficultyDataTableList.Count; i++)
            {
                DifficultyDataTableInfo item = m_DifficultyDataTable.m_DifficultyDataTableList[i];
                if (autoID == item.AutoID)
                {
                    info = item;
                    return info;
                }
            }
        }

        if (autoID >= m_DifficultyDataTable.m_DifficultyDataTableList.Count)
        {
            int lastIndex = m_DifficultyDataTable.m_DifficultyDataTableList.Count - 1;
            info = m_DifficultyDataTable.m_DifficultyDataTableList[lastIndex];
        }

        return info;
    }

    /// <summary>
    /// Scans every row, so the last matching row wins; returns null when none matches.
    /// </summary>
    public GameEggDataTableInfo GetGameEggDataTableInfo(int Id)
    {
        GameEggDataTableInfo info = null;
        if (m_GameEggDataTable.m_GameEggDataTableList.Count > 0)
        {
            for (int i = 0; i < m_GameEggDataTable.m_GameEggDataTableList.Count; i++)
            {
                GameEggDataTableInfo item = m_GameEggDataTable.m_GameEggDataTableList[i];
                if (item.AutoID == Id)
                {
                    info = item;
                }
            }
        }
        return info;
    }

    /// <summary>
    /// The index must be inside the prefab list when that list is non-empty; an empty list gives a
    /// new EggInfo.
    /// </summary>
    internal EggInfo GetEggInfo(int index)
    {
        EggInfo info = new EggInfo();
        List<EggInfo> lst = GetEggPrefabList();
        if (lst.Count > 0)
        {
            info = lst[index];
        }
        return info;
    }

}
