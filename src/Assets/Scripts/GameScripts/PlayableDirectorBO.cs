/*
 * Plays shop timelines on command. PlayShopRoleList turns an ID string into a number, shows it
 * together with the centred role in the optional debug text, and plays the director of every
 * AnimList entry that has that ID.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public class PlayableDirectorBO : MonoBehaviour
{
    public int CurrentCmd = 0;
    public Text Log;
    public static PlayableDirectorBO Instance = null;
    public List<AnimPlayableInfo> AnimList = new List<AnimPlayableInfo>();
    public bool IsShowLog = true;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        if (Log != null)
        {
            Log.gameObject.SetActive(IsShowLog);
        }
    }
    public void PlayShopRoleList(bool isRight, string animID , int currentCenterID)
    {
        int id = 0;
        // Text that is not a number leaves id at 0.
        int.TryParse(animID, out id);
        CurrentCmd = id;
        string msg = string.Format("{0}-{1}" , id , currentCenterID);
        ShowLog(msg);
        for (int i = 0; i < AnimList.Count; i++)
        {
            AnimPlayableInfo item = AnimList[i];
            if (item != null)
            {
                // All matching entries play, not just the first; a match without a director only
                // logs a warning.
                if (item.ID == id)
                {
                    if (item.Cur_PlayableDirector != null)
                    {
                        item.Cur_PlayableDirector.Play();
                    }
                    else
                    {
                        Debug.LogWarningFormat("{0} cmd:{1}", Time.time , id);
                    }
                }
            }
        }
       
    }

    private void ShowLog(string msg)
    {
        if (Log != null)
        {
            Log.text = msg;
        }
    }

  
}
