/*
 * Shows links to other games on the title screen and picks the leaderboard button variant.
 * isGooglePlay defaults to true and is taken from GooglePlayTest when that instance exists. It
 * chooses which of the two leaderboard objects is shown and whether each link opens a Google Play
 * listing or another store page. Every link click plays sound 0 and logs its own analytics event.
 */
using UnityEngine;

public class ui_OurGame : MonoBehaviour {


    public GameObject m_PaiHangBnagHave;
    public GameObject m_PaiHangBnagNot;

    public bool isGooglePlay = true;


    // Use this for initialization
    void Start () {

	    // Without a GooglePlayTest instance, the inspector value of isGooglePlay is kept.
	    if (GooglePlayTest.Instence != null)
	    {
	        isGooglePlay = GooglePlayTest.Instence.isGooglePlay;
	    }
        
        SetHavePaiHangBang();
	}
	
	
    void SetHavePaiHangBang()
    {
        // Exactly one of the two objects is active after this.
        if (isGooglePlay)
        {
            m_PaiHangBnagHave.SetActive(true);
            m_PaiHangBnagNot.SetActive(false);
        }
        else
        {
            m_PaiHangBnagHave.SetActive(false);
            m_PaiHangBnagNot.SetActive(true);
        }
    }



    public void ClickCream()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
        // The same branching is used in every link button: true opens the Google Play listing,
        // false the other store's page.
        if (isGooglePlay)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.colorcream");
        }
        else
        {
            Application.OpenURL("https://www.taptap.com/app/140702");
        }

        UmengAnalytics.Instence.AnalyticsEvent("Click_Cream");
    }
    public void ClickPath()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
        if (isGooglePlay)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.pathpursuit2");
        }
        else
        {
            Application.OpenURL("https://www.taptap.com/app/140693");
        }

        UmengAnalytics.Instence.AnalyticsEvent("Click_Path");
    }

    public void ClickFish()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
        if (isGooglePlay)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.runningfish");
        }
        else
        {
            Application.OpenURL("https://www.taptap.com/app/140692");
        }

        UmengAnalytics.Instence.AnalyticsEvent("Click_Fish");
    }

    public void ClickSuShi()
    {
        VoiceContorller.Instence.PlayAudioClip(0);
        if (isGooglePlay)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.sushimaster");
        }
        else
        {
            Application.OpenURL("https://www.taptap.com/app/130231");
        }

       
        UmengAnalytics.Instence.AnalyticsEvent("Click_SuShi");
    }
}
