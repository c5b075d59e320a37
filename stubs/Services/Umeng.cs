// Stand-in for the Umeng analytics SDK (namespace Umeng): nothing is sent; every call is printed
// ("[Umeng] ...") and kept in Analytics.Calls / GA.Calls.
using System;
using System.Collections.Generic;

namespace Umeng
{
    public static class Analytics
    {
        // "start", "log <bool>", "event <id>"
        public static List<string> Calls = new List<string>();

        public static void Start() { Record("start"); }
        public static void SetLogEnabled(bool value) { Record("log " + value); }
        public static void Event(string eventId) { Record("event " + eventId); }

        internal static void Record(string call, List<string> calls = null)
        {
            (calls ?? Calls).Add(call);
            Console.WriteLine("[Umeng] " + call);
        }
    }

    public static class GA
    {
        // "buy <item> <amount> <price>", "start level <l>", "fail level <l>", "finish level <l>", "user level <n>"
        public static List<string> Calls = new List<string>();

        public static void Buy(string item, int amount, double price) { Analytics.Record("buy " + item + " " + amount + " " + price, Calls); }
        public static void StartLevel(string level) { Analytics.Record("start level " + level, Calls); }
        public static void FailLevel(string level) { Analytics.Record("fail level " + level, Calls); }
        public static void FinishLevel(string level) { Analytics.Record("finish level " + level, Calls); }
        public static void SetUserLevel(int level) { Analytics.Record("user level " + level, Calls); }
    }
}
