/*
 * Keeps small pieces of player progress in PlayerPrefs under fixed keys: a give count, the UI
 * language, a running total of forced ads, the death count and whether the game has been entered
 * before. Each method reads or writes its key directly, so values persist across sessions and the
 * object holds no state of its own; the static Instance is just a shared entry point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public  class PlayerFightInfoDAO
{
    public const string KeyDieCount = "KeyDieCount";
    public const string KeyFirstEnterGame = "FirstEnterGame";

    public const string KeyForcedSeeAds = "KeyForcedSeeAds";

    public const string KeyLanguage = "KeyUILanguage";

    public const string KeyGiveCount = "KeyGiveCount";
    public static PlayerFightInfoDAO Instance = new PlayerFightInfoDAO();
    public void Save_KeyGiveCount(int state)
    {
        PlayerPrefs.SetInt(KeyGiveCount, state);
    }
    public int Get_KeyGiveCount()
    {
        int state = PlayerPrefs.GetInt(KeyGiveCount , 0);
        return state;
    }
    public GameLanguage GetCurrentLanguage()
    {
        GameLanguage lan = GameLanguage.English;
        // An unset key reads as 0, so a fresh install reports Chinese; only a stored 1 maps to
        // English, and any other number falls to Chinese.
        int value = PlayerPrefs.GetInt(KeyLanguage, 0);
        if (value == 1)
        {
            lan = GameLanguage.English;
        }
        else
        {
            lan = GameLanguage.Chinese;
        }
        return lan;
    }

    public void SaveLanguage(GameLanguage en)
    {
        int evalue = (int)en;
        PlayerPrefs.SetInt(KeyLanguage, evalue);
    }

    public void Clear_ForcedSeeAds()
    {
        PlayerPrefs.SetInt(KeyForcedSeeAds, 0);
    }
    public int GetForcedSeeAdsTotalCount()
    {
        return PlayerPrefs.GetInt(KeyForcedSeeAds,0);
    }
    public void SaveForcedSeeAds(int pCount)
    {
        // Adds to the stored total rather than replacing it: a stored 2 plus pCount 1 writes 3,
        // and Clear_ForcedSeeAds resets it to 0.
        int count = GetForcedSeeAdsTotalCount()+pCount;
        PlayerPrefs.SetInt(KeyForcedSeeAds,count);
    }
    /// <summary>
    /// 挂掉的次数
    /// </summary>
    public int SaveDieCount(int pCount)
    {
        // Overwrites the count with pCount and echoes it back; it does not add to the previous
        // value.
        PlayerPrefs.SetInt(KeyDieCount, pCount);
        return pCount;
    }
    public int GetTotalCount()
    {
        return PlayerPrefs.GetInt(KeyDieCount,0);
    }

    public void Save_FirstEnterGame()
    {
        PlayerPrefs.SetInt(KeyFirstEnterGame , 1);
    }
    /// <summary>
    /// 0 初次进入 入门教学
    /// 1 不是初次进入游戏
    /// </summary>
    public int Get_EnterGameState()
    {
        return PlayerPrefs.GetInt(KeyFirstEnterGame, 0);
    }

    public void Clear_FirstEnterGame()
    {
        PlayerPrefs.SetInt(KeyFirstEnterGame,0);
    }
}
