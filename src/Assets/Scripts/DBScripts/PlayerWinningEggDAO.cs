/*
 * Persists the set of owned egg IDs in PlayerPrefs as one comma-separated string. Save_WinningEgg
 * reads the set, adds the ID if it is new, writes the set back through GetTxtByList and returns it
 * freshly re-parsed; GetWinningEgg does the parsing, and Clear empties the string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerWinningEggDAO
{
    public const string Key_WinningEgg = "WinningEggDataTable";
    public static PlayerWinningEggDAO Instance = new PlayerWinningEggDAO();
    /// <summary>
    /// 获得新的鸡蛋
    /// </summary>
    public List<int> Save_WinningEgg(int eggID)
    {
        //1 先抽取之前数据
        List<int> lst = GetWinningEgg();
        if((lst.Contains(eggID)==false)&&(eggID>=0))
        {
            lst.Add(eggID);
        }
        //2 转化成字符
        string str = GetTxtByList(lst);
        //3 存储数据
        PlayerPrefs.SetString(Key_WinningEgg, str);
        return GetWinningEgg();
    }

    public string GetTxtByList(List<int> lst)
    {
        StringBuilder s = new StringBuilder();
        if(lst.Count > 0)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                s.Append(lst[i]);
                // Every ID is followed by a comma, so [3, 7] becomes "3,7," and an empty list
                // becomes an empty string.
                s.Append(",");
            }
        }
        return s.ToString();
    }

    public List<int> GetWinningEgg()
    {
        List<int> lst = GetEmptyList();
        //获得所有蛋的ID列表
        string result = PlayerPrefs.GetString(Key_WinningEgg);
        if (string.IsNullOrEmpty(result))
        {
            return lst;
        }
        string[] arr = result.Split(',');
        if(arr.Length>0)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                string eggID = arr[i];
                int id = 1;
                int.TryParse(eggID, out id);
                // The trailing comma leaves an empty last piece; TryParse sets id to 0 on failure,
                // so that piece and any non-positive ID are dropped, and duplicates are skipped.
                if(id>0)
                {
                    if (lst.Contains(id) == false)
                    {
                        lst.Add(id);
                    }
                }
                
            }
        }
        return lst;
    }

    private List<int>  GetEmptyList()
    {
        List<int> lst = new List<int>();
        return lst;
    }

    public void Clear()
    {
        string str = string.Empty;
        PlayerPrefs.SetString(Key_WinningEgg, str);
    }
}
