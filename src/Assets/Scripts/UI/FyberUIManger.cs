/*
 * Plays Unity Ads through one static instance set on Awake: banner show and hide go straight to
 * Advertisement, while the interstitial and rewarded placements pass through PlayAd, which refuses
 * a new ad while m_IsPlaying is set. The flag is cleared only by SetCanPlay; HandleShowResult
 * forwards each result to SendCommonEvent without clearing it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class FyberUIManger : MonoBehaviour
{
    public static FyberUIManger Instance = null;

    //广告播放中不能再播
    private bool m_IsPlaying = false;

    void Awake()
    {
        Instance = this;
    }

    public void BannerAdsButtonOnclick()
    {
        Advertisement.Banner.Show("banner");
    }

    public void BannerAdsHideButtonOnclick()
    {
        Advertisement.Banner.Hide();
    }

    //插屏广告
    public void InterstitialAdsOnclick()
    {
        PlayAd("video");
    }

    //激励视频
    public void RandomPlayAd()
    {
        PlayAd("rewardedVideo");
    }

    public void SetCanPlay()
    {
        m_IsPlaying = false;
    }

    void PlayAd(string placementId)
    {
        if (m_IsPlaying)
        {
            return;
        }
        m_IsPlaying = true;
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, options);
    }

    void HandleShowResult(ShowResult result)
    {
        SendCommonEvent.Instance.SendEvent_AD(result);
    }
}
