/*
 * Saves and loads ten egg-card slots, keyed 0 to 9, to one PlayerPrefs string. Only the values are
 * written, comma-separated in dictionary enumeration order. On load they are parsed back by
 * position into a dictionary that starts with every slot at -1. SaveCard writes and then reloads,
 * so callers always get the ten-slot form back.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class PlayerEggCardDAO
{
    public static PlayerEggCardDAO Instance = new PlayerEggCardDAO();

    public const string KeyEggCard = "EggCardDataTable";

    public PlayerEggCardDAO()
    {

    }


    /// <summary>
    /// Returns the reloaded dictionary rather than the argument, so extra keys are dropped and
    /// missing slots come back as -1.
    /// </summary>
    public Dictionary<int, int> SaveCard(Dictionary<int, int> currentDict)
    {
        string txt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(KeyEggCard, txt);
        return GetDict();
    }

    /// <summary>
    /// Keys are not written; a value's position stands for its slot, so this only round-trips when
    /// keys were inserted in order 0..9. For example, {0:4,1:-1} becomes "4,-1," with a trailing
    /// comma.
    /// </summary>
    public string GetTxtByList(Dictionary<int, int> dict)
    {
        StringBuilder sb = new StringBuilder();

        if (dict.Count > 0)
        {
            foreach (var item in dict)
            {
                sb.Append(item.Value);
                sb.Append(",");
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Pieces that are empty or fail to parse become 0; for example, "4,-1," yields 4, -1 and then
    /// 0 for slot 2. Only the first ten pieces are used.
    /// </summary>
    public Dictionary<int, int> GetDict()
    {
        Dictionary<int, int> dict = GetEmptyDict();
        string txt = PlayerPrefs.GetString(KeyEggCard);
        if (string.IsNullOrEmpty(txt))
        {
            return dict;
        }

        List<int> lst = new List<int>();
        string[] st = txt.Split(',');
        if (st.Length > 0)
        {
            for (int i = 0; i < st.Length; i++)
            {
                string item = st[i];
                int value = 0;
                int.TryParse(item, out value);
                lst.Add(value);
            }
        }

        for (int i = 0; i < lst.Count; i++)
        {
            int id = lst[i];
            if (i < 10)
            {
                dict[i] = id;
            }
        }

        return dict;
    }

    Dictionary<int, int> GetEmptyDict()
    {
        Dictionary<int, int> dict = new Dictionary<int, int>();
        dict.Add(0, -1);
        dict.Add(1, -1);
        dict.Add(2, -1);
        dict.Add(3, -1);
        dict.Add(4, -1);
        dict.Add(5, -1);
        dict.Add(6, -1);
        dict.Add(7, -1);
        dict.Add(8, -1);
        dict.Add(9, -1);
        return dict;

    }

    /// <summary>
    /// Stores an empty string, so the next GetDict returns all ten slots at -1.
    /// </summary>
    public void ClearAll()
    {
        PlayerPrefs.SetString(KeyEggCard, string.Empty);
    }


}
