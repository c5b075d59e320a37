/*
 * Gates ad viewing and daily lottery chances by storing timestamps in PlayerPrefs as round-trip
 * "o" strings and comparing them with DateTime.Now against lengths from AppConfig. SaveLookADTime
 * starts the ad cooldown, GetLookADCountdown and IsCanOpenAD_OneHour read it, and SavaEmpty
 * cancels it; AddNLotteryOpportunities both checks and restarts its own daily window.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
 
   

    public class PlayerTimeCtrl
    {
        public static PlayerTimeCtrl Instace = new PlayerTimeCtrl();
        public const string SaveKey = "TimeCtrlOneHour";
        public const string SaveKeyOneDay = "TimeCtrlOneDay";
        public void SaveLookADTime()
        {
            DateTime now = DateTime.Now;
            // The "o" format keeps full precision and the offset, so DateTime.Parse below can read
            // it back.
            PlayerPrefs.SetString(SaveKey, now.ToString("o"));
        }

        public void SavaEmpty()
        {
            PlayerPrefs.SetString(SaveKey, string.Empty);
        }

        public int GetLookADCountdown()
        {
            int distSeconds = AppConfig.LookADDistTotalSeconds;

            string saveTime = PlayerPrefs.GetString(SaveKey);
            if (string.IsNullOrEmpty(saveTime))
            {
                distSeconds = 0;
            }
            else
            {
                DateTime save = DateTime.Parse(saveTime).AddSeconds(AppConfig.LookADDistTotalSeconds);
                DateTime now = DateTime.Now;
                // Remaining seconds until the cooldown ends, truncated: with a 3600-second limit
                // and a save 600 seconds ago this is 3000, and it turns negative once the limit
                // has passed.
                distSeconds = (int)(save - now).TotalSeconds;
            }
            return distSeconds;
        }

        /// <summary>
        /// 1允许打开观看 0 不允许
        /// </summary>
        public int IsCanOpenAD_OneHour()
        {
            int state = 1;//允许打开
            string saveTime = PlayerPrefs.GetString(SaveKey);
            if (string.IsNullOrEmpty(saveTime))
            {
                state=1;
            }
            else
            {
                DateTime save = DateTime.Parse(saveTime);
                DateTime now = DateTime.Now;
                // The comparison is strictly greater, so at exactly the limit the ad is still
                // blocked.
                if ((now - save).TotalSeconds > AppConfig.LookADDistTotalSeconds)
                {
                    state=1;
                }
                else
                {
                    state = 0;
                }
            }
            return state;
        }

        public void SaveDayTime()
        {
            DateTime now = DateTime.Now;
            PlayerPrefs.SetString(SaveKeyOneDay, now.ToString("o"));
        }
        /// <summary>
        /// 1代表可以获得次机会
        /// 0代表不可以获得机会
        /// </summary>
        public int AddNLotteryOpportunities()
        {
            int v = 1;
            string saveTime = PlayerPrefs.GetString(SaveKeyOneDay);
            if (string.IsNullOrEmpty(saveTime))
            {
                v = 1;
                SaveDayTime();
            }
            else
            {
                DateTime save = DateTime.Parse(saveTime);
                DateTime now = DateTime.Now;
                if ((now - save).TotalSeconds > AppConfig.OneDayTotalSeconds)
                {
                    v = 1;
                    // Granting a chance restarts the window at now, so a second call right after
                    // returns 0; the very first call also grants a chance and starts the window.
                    SaveDayTime();
                }
                else
                {
                    v = 0;
                }
            }
            return v;
        }
    }
