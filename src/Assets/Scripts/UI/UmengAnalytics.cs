/*
 * Wraps the Umeng analytics SDK as a scene singleton. Start begins the Analytics session with
 * logging off, and the public methods pass event ids, purchases and level progress straight to
 * Umeng.Analytics and Umeng.GA.
 */
using UnityEngine;
using Umeng;

public class UmengAnalytics : MonoBehaviour {

    public static UmengAnalytics Instence = null;

    private string iOSkEY = "YOUR_UMENG_IOS_APP_KEY";
    private string AndroidKey = "YOUR_UMENG_ANDROID_APP_KEY";

    void Awake()
    {
        Instence = this;
    }

	// Use this for initialization
	void Start () {

        Umeng.Analytics.Start();
        Umeng.Analytics.SetLogEnabled(false);




    }

    public void AnalyticsEvent(string eventId)
    {
        Umeng.Analytics.Event(eventId);
    } 

    public void AnalyticsBuy(string eventId,int money)
    {
        // Each purchase is recorded as quantity 1 at the given price.
        Umeng.GA.Buy(eventId, 1, money);
    }

    public void AnalyticsStartLvel(string level)
    {
        Umeng.GA.StartLevel(level);
    }

    public void AnalyticsFailLvel(string level)
    {
        Umeng.GA.FailLevel(level);
    }
    public void AnalyticsFinishLvel(string level)
    {
        Umeng.GA.FinishLevel(level);
    }

    public void AnalyticsPlayerLevel(int level)
    {
        Umeng.GA.SetUserLevel(level);
    }

}
