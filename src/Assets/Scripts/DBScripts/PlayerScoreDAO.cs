/*
 * Keeps the best score in PlayerPrefs, replacing it only when a strictly higher score is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public  class PlayerScoreDAO
{
    public const string KeyScore = "KeyScore";
    public static PlayerScoreDAO Instance = new PlayerScoreDAO ();

    public int SaveScore(int pScore)
    {
        int score = GetHighestScore();
        // Returns the best from before this call: with 50 stored, saving 80 writes 80 but returns
        // 50.
        if (pScore > score)
        {
            PlayerPrefs.SetInt(KeyScore,pScore);
        }
        return score;
    }
    public int GetHighestScore()
    {
        return PlayerPrefs.GetInt(KeyScore, 0);
    }
}
