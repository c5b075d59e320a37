// Stand-in for UnityEngine.Social (Google Play Games leaderboard): sign-in always succeeds; every call is
// printed ("[Social] ...") and kept in Social.Calls; reported scores are kept in Social.Scores.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        // "authenticate", "report <score> <board>", "show leaderboard"
        public static List<string> Calls = new List<string>();
        public static List<long> Scores = new List<long>();
        public static LocalUser localUser = new LocalUser();

        public class LocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Record("authenticate");
                callback?.Invoke(true);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Record("report " + score + " " + board);
            Scores.Add(score);
            callback?.Invoke(true);
        }

        public static void ShowLeaderboardUI()
        {
            Record("show leaderboard");
            Console.WriteLine("[Social] scores: " + string.Join(", ", Scores));
        }

        static void Record(string call)
        {
            Calls.Add(call);
            Console.WriteLine("[Social] " + call);
        }
    }
}
