/*
 * Signs the local user in through UnityEngine.Social on Start, reports scores to one fixed
 * leaderboard and shows it, only logging each result; callers reach it through the static Instence
 * set on Awake.
 */
using UnityEngine;

public class GooglePlayTest : MonoBehaviour
{
    public static GooglePlayTest Instence = null;

    public bool isGooglePlay = true;

    //排行榜Id
    private string m_LeaderboardID = "CgkI_TheEggs_BestScore";

    void Awake()
    {
        Instence = this;
    }

    void Start()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("GooglePlay login: " + success);
        });
    }

    public void SetBestScore(int score)
    {
        Social.ReportScore(score, m_LeaderboardID, (bool success) =>
        {
            Debug.Log("ReportScore: " + success);
        });
    }

    public void ShowLeaderBoaed()
    {
        Social.ShowLeaderboardUI();
    }
}
