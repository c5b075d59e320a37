/*
 * Tests for the save-data layer that persists scores, coins, won eggs, egg cards, fight counters,
 * language and timestamps through PlayerPrefs. Each test calls Game.Start first, then drives the
 * save classes directly and reads values back through their getters or raw PlayerPrefs. Timed
 * rules are tested by writing backdated timestamps straight into the prefs keys these classes
 * read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SavedDataTests
{
    /// <summary>
    /// Returns the local time a number of seconds ago, formatted with the default
    /// DateTime.ToString. Tests write it into timestamp keys so a wait appears to have already
    /// passed.
    /// </summary>
    static string Ago(double seconds)
    {
        return DateTime.Now.AddSeconds(-seconds).ToString();
    }

    [Fact]
    public void J20_SavedDataOutlivesARelaunch()
    {
        Game.Start();
        PlayerFightInfoDAO.Instance.Save_FirstEnterGame();
        PlayerFightInfoDAO.Instance.SaveDieCount(4);
        PlayerScoreDAO.Instance.SaveScore(120);
        PlayerWinningEggDAO.Instance.Save_WinningEgg(6);
        PlayerEggCardDAO.Instance.SaveCard(new Dictionary<int, int> { { 0, 3 } });
        PlayerAccountDB.SetCurrentCoin(55);
        PlayerAccountDB.SetLanguage(1);
        // Relaunching with keepSaves: true means the assertions below can only pass if each value
        // written above was persisted rather than held in memory.
        Game.Start(keepSaves: true);

        Assert.Equal(1, PlayerFightInfoDAO.Instance.Get_EnterGameState());
        Assert.Equal(4, PlayerFightInfoDAO.Instance.GetTotalCount());
        Assert.Equal(120, PlayerScoreDAO.Instance.GetHighestScore());
        Assert.Equal(new[] { 6 }, PlayerWinningEggDAO.Instance.GetWinningEgg());
        Assert.Equal(3, PlayerEggCardDAO.Instance.GetDict()[0]);
        Assert.Equal("55", Game.Text("AllCoinText"));
        Assert.Equal("Settings", Game.Text("SettingsTitle"));
        // No new lottery chance is expected straight after the relaunch.
        Assert.Equal(0, PlayerTimeCtrl.Instace.AddNLotteryOpportunities());
    }

    [Fact]
    public void BestScoreOnlyGrows()
    {
        Game.Start();
        // SaveScore returns the best score stored before the call. Saving 50 returns 0, then
        // saving 30 returns 50 and leaves the best at 50.
        Assert.Equal(0, PlayerScoreDAO.Instance.SaveScore(50));
        Assert.Equal(50, PlayerScoreDAO.Instance.SaveScore(30));
        Assert.Equal(50, PlayerScoreDAO.Instance.GetHighestScore());
        PlayerScoreDAO.Instance.SaveScore(80);
        Assert.Equal(80, PlayerScoreDAO.Instance.GetHighestScore());
    }

    [Fact]
    public void CoinsAddToTheSavedTotalAndNeverGoBelowZero()
    {
        Game.Start();
        PlayerAccountDB.SetCurrentCoin(10);
        // Adding -30 to 10 gives -20, which is clamped to 0.
        PlayerAccountDB.AddCurrentCoin(-30);
        Assert.Equal(0, PlayerAccountDB.CurrentCoin);
        PlayerAccountDB.AddCurrentCoin(5);
        Assert.Equal(5, PlayerAccountDB.CurrentCoin);
        PlayerPrefs.SetInt("CurrentCoin", 300);   // saved by an earlier launch, not read yet in this one
        // Getting 305 rather than 10 shows that AddCurrentCoin starts from the saved value, not
        // from a value cached earlier in this launch.
        PlayerAccountDB.AddCurrentCoin(5);
        Assert.Equal(305, PlayerAccountDB.CurrentCoin);
    }

    [Fact]
    public void WonEggListIgnoresZeroAndRepeats()
    {
        Game.Start();
        PlayerWinningEggDAO egg = PlayerWinningEggDAO.Instance;
        egg.Save_WinningEgg(3);
        egg.Save_WinningEgg(7);
        egg.Save_WinningEgg(3);
        // Each egg is stored followed by a comma. The repeated 3 adds nothing.
        Assert.Equal("3,7,", PlayerPrefs.GetString(PlayerWinningEggDAO.Key_WinningEgg));
        // A negative id also leaves the saved string unchanged.
        egg.Save_WinningEgg(-1);
        Assert.Equal("3,7,", PlayerPrefs.GetString(PlayerWinningEggDAO.Key_WinningEgg));
        // Passing 0 stores nothing and returns the current list.
        Assert.Equal(new[] { 3, 7 }, egg.Save_WinningEgg(0));
        egg.Clear();
        Assert.Empty(egg.GetWinningEgg());
    }

    [Fact]
    public void EggCardsReadBackAndEmptyIsAllMinusOne()
    {
        Game.Start();
        PlayerEggCardDAO cards = PlayerEggCardDAO.Instance;
        Dictionary<int, int> empty = cards.GetDict();
        // With no saved cards there are ten slots, and every slot is -1.
        Assert.Equal(10, empty.Count);
        Assert.All(empty.Values, v => Assert.Equal(-1, v));
        Dictionary<int, int> saved = cards.GetDict();
        saved[2] = 4;
        saved[9] = 1;
        // SaveCard returns the dictionary it saved. ClearAll then brings back the all -1 state.
        Assert.Equal(saved, cards.SaveCard(saved));
        cards.ClearAll();
        Assert.Equal(empty, cards.GetDict());
    }

    [Fact]
    public void AdOpensAgainOneHourAfterTheLastOne()
    {
        Game.Start();
        PlayerTimeCtrl time = PlayerTimeCtrl.Instace;
        Assert.Equal(1, time.IsCanOpenAD_OneHour());
        Assert.Equal(0, time.GetLookADCountdown());
        time.SaveLookADTime();
        Assert.Equal(0, time.IsCanOpenAD_OneHour());
        // The countdown is one hour (3600 s), with a small tolerance for time passing and
        // rounding.
        Assert.InRange(time.GetLookADCountdown(), 3598, 3600);
        // Backdating the last ad by 3602 s is just past the hour, so ads open again.
        PlayerPrefs.SetString(PlayerTimeCtrl.SaveKey, Ago(3602));
        Assert.Equal(1, time.IsCanOpenAD_OneHour());
        time.SavaEmpty();
        Assert.Equal(1, time.IsCanOpenAD_OneHour());
    }

    [Fact]
    public void LotteryChanceComesOnceADay()
    {
        Game.Start();
        PlayerTimeCtrl time = PlayerTimeCtrl.Instace;
        // An empty timestamp counts as never granted, so the first call grants one chance and the
        // second grants none.
        PlayerPrefs.SetString(PlayerTimeCtrl.SaveKeyOneDay, "");
        Assert.Equal(1, time.AddNLotteryOpportunities());
        Assert.Equal(0, time.AddNLotteryOpportunities());
        // 86402 s is one day plus two seconds, so one more chance is due.
        PlayerPrefs.SetString(PlayerTimeCtrl.SaveKeyOneDay, Ago(86402));
        Assert.Equal(1, time.AddNLotteryOpportunities());
        Assert.Equal(0, time.AddNLotteryOpportunities());
    }

    [Fact]
    public void FightInfoKeepsLanguageAndCounts()
    {
        Game.Start();
        PlayerFightInfoDAO info = PlayerFightInfoDAO.Instance;
        Assert.Equal(GameLanguage.Chinese, info.GetCurrentLanguage());
        info.SaveLanguage(GameLanguage.English);
        Assert.Equal(GameLanguage.English, info.GetCurrentLanguage());

        // SaveDieCount overwrites the stored count instead of adding to it, so 3 then 1 leaves 1.
        Assert.Equal(3, info.SaveDieCount(3));
        Assert.Equal(1, info.SaveDieCount(1));
        Assert.Equal(1, info.GetTotalCount());
        // Forced-ad counts add up: 2 + 1 = 3.
        info.SaveForcedSeeAds(2);
        info.SaveForcedSeeAds(1);
        Assert.Equal(3, info.GetForcedSeeAdsTotalCount());
        info.Clear_ForcedSeeAds();
        Assert.Equal(0, info.GetForcedSeeAdsTotalCount());
    }

    [Fact]
    public void CommentDateAsksOncePerDay()
    {
        Game.Start();
        Assert.Equal(1, PlayerAccountDB.GetCommentDate);
        PlayerAccountDB.SaveConmentDate();
        Assert.Equal(0, PlayerAccountDB.GetCommentDate);
        // Setting the date key to yesterday makes the once-a-day comment prompt due again.
        PlayerPrefs.SetString("Today", DateTime.Now.AddDays(-1).ToString());
        Assert.Equal(1, PlayerAccountDB.GetCommentDate);
    }
}
