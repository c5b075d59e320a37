/*
 * Plays runs on the dial through tapped buttons and frame steps, checking score, level, coins,
 * saved counts, ad, share and leaderboard calls, and the panels after a loss or a win. A tap
 * inside Game.HitSlot's 1° window is perfect and worth 2, while one just under 3° short is worth
 * 1. Levels are set through SetCurrentAutoID mid-run to reach level 5, 35 or a faster pointer
 * without playing there. The game-over panel appears about 0.5 s after a loss, so tests wait 0.6 s
 * before reading it.
 */
using System;
using System.Linq;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    static GameController Run()
    {
        Game.Start();
        return Game.StartRun();
    }

    static void HitEggs(GameController game)
    {
        // Slots are copied and the needed count read first, because each hit changes
        // EggPositionLst.
        int[] slots = game.EggPositionLst.ToArray();
        int need = game.CurrentEggNeedClickCount;
        for (int k = 0; k < need; k++) Game.HitSlot(slots[k]);
    }

    /// <summary>Taps GO on the empty slot the pointer reaches first from the centre, then waits for the panel.</summary>
    static void Lose(GameController game)
    {
        Game.HitSlot(game.IsRight ? 11 : 9);
        Game.Do("wait 0.6");
    }

    /// <summary>Level 1 done (score 2, egg 0 hatched), GO again, then a loss: a new record.</summary>
    static GameController LoseWithScore()
    {
        GameController game = Run();
        Game.HitEgg();
        Game.Do("wait 0.5", "tap GoBtn");
        Lose(game);
        return game;
    }

    static string Sprite(GameObject go)
    {
        return go.GetComponent<Image>().sprite.name;
    }

    [Fact]
    public void J5_TapOnAShownEggScoresIt()
    {
        GameController game = Run();
        Assert.True(game.GameStart);
        int slot = game.EggPositionLst[0];
        // At level 1 the pointer turns about 40° a second, so 0.25 s moves it between 9.5 and
        // 10.5°.
        float from = Game.PointerAngle();
        EngineHost.Run(0.25f);
        Assert.InRange(Game.PointerAngle() - from, 9.5f, 10.5f);
        // A perfect hit scores 2, plays ShuZi on DoubleScore, switches the slot's sprite to
        // Egg0_Pointer2 and sets TemperatureText to 2.
        Game.HitEgg();
        Assert.False(game.IsGameOver);
        Assert.Equal(2, PlayerAccountDB.CurrentTotalScore);
        Assert.Equal("2", Game.Text("ScoreText"));
        Assert.Equal("ShuZi", Game.Find<Animator>("DoubleScore").CurrentState);
        Assert.Equal("Egg0_Pointer2", Sprite(game.Egglst[slot].gameObject));
        Assert.Equal("1", Game.Text("EggCountText"));
        Assert.Equal("2", Game.Text("TemperatureText"));
        // Level 2 shows two eggs: the first hit drops the front slot and keeps the level, and the
        // second finishes it, raising TemperatureText to 3, the best level to 2 and the egg count
        // to 3, with no coin.
        Game.Do("wait 0.5", "tap GoBtn");
        int first = game.EggPositionLst[0];
        Game.HitEgg();
        Assert.Equal(2, PlayerAccountDB.CurrentAutoID);
        Assert.NotEqual(first, game.EggPositionLst[0]);
        Assert.True(game.Egglst[game.EggPositionLst[0]].gameObject.activeSelf);
        Game.HitEgg();
        Assert.Equal("3", Game.Text("TemperatureText"));
        Assert.Equal(2, PlayerAccountDB.BestLevel);
        Assert.Equal("3", Game.Text("EggCountText"));
        Assert.False(Game.Shown("FlyCoin(Clone)"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AnEggAtSlot20IsHitAtThePointersTurnAndLostWhenThePointerTurnsBack()
    {
        int saved = AppConfig.XiaoHuangJiCaiDanGaiLv;
        // At -1 every type pick returns 1, and with seed 37 and owned eggs 1 and 6 the layout is
        // slots 15, 17 and 20.
        AppConfig.XiaoHuangJiCaiDanGaiLv = -1;
        try
        {
            // Each case starts a fresh game: one taps GO as the pointer turns back at slot 20, the
            // other lets it pass.
            foreach (bool tap in new[] { true, false })
            {
                Game.Start(seed: 37);
                PlayerWinningEggDAO.Instance.Save_WinningEgg(1);
                PlayerWinningEggDAO.Instance.Save_WinningEgg(6);
                GameController game = Game.StartRun();
                Assert.Equal(new[] { 15, 17, 20 }, game.EggPositionLst);
                Game.HitSlot(15);
                Game.HitSlot(17);
                Game.StepUntil(a => !game.IsRight);
                if (tap)
                {
                    // The next level is laid out at slot 20 again: its collider was disabled and enabled within the tap.
                    Game.Do("tap GoBtn");
                    Assert.Equal(new[] { 15, 17, 20 }, game.EggPositionLst);
                }
                // After 1 s a tapped turn has reached level 2, while an untapped one has lost slot
                // 20's egg and stays at level 1.
                Game.Do("wait 1");
                Assert.Equal(tap ? 2 : 1, PlayerAccountDB.CurrentAutoID);
                Assert.Equal(!tap, game.IsGameOver);
                Assert.Empty(EngineHost.Exceptions);
            }
        }
        finally
        {
            AppConfig.XiaoHuangJiCaiDanGaiLv = saved;
        }
    }

    [Fact]
    public void AHitBesideThePerfectBoxScoresOnce()
    {
        GameController game = Run();
        float slot = game.Egglst[game.EggPositionLst[0]].transform.localEulerAngles.z;
        // Stops on the first frame less than 3° short of the slot, outside the 1° window, so the
        // hit scores 1 and DoubleScore plays no state.
        Game.StepUntil(a => slot - a < 3f);
        Game.Do("tap GoBtn");
        Assert.False(game.IsGameOver);
        Assert.Equal(1, PlayerAccountDB.CurrentTotalScore);
        Assert.Null(Game.Find<Animator>("DoubleScore").CurrentState);
    }

    [Fact]
    public void PointerSpeedsUpHeadingOutAndSlowsDownHeadingBack()
    {
        GameController game = Run();
        // Raising the level mid-run makes the next GO a later level, whose pointer starts with
        // IsRight false.
        PlayerAccountDB.SetCurrentAutoID(2);
        Game.HitEgg();
        Game.Do("wait 0.5", "tap GoBtn");
        Assert.False(game.IsRight);
        // Heading out below 75° the speed is above 60; after a reversal it slows each frame, is
        // exactly 60 past 90° and rises again beyond 110°, and the next reversal slows it once
        // more.
        Game.StepUntil(a => a < 75f);
        Assert.True(game.turnSpeed > 60f);
        HitEggs(game);
        Assert.True(game.IsRight);
        float fast = game.turnSpeed;
        EngineHost.Step(1f / 60f);
        Assert.True(game.turnSpeed < fast);
        Game.StepUntil(a => a > 90f);
        Assert.Equal(60f, game.turnSpeed);
        Game.StepUntil(a => a > 110f);
        Assert.True(game.turnSpeed > 60f);
        HitEggs(game);
        Assert.False(game.IsRight);
        fast = game.turnSpeed;
        EngineHost.Step(1f / 60f);
        Assert.True(game.turnSpeed < fast);
        Assert.False(game.IsGameOver);
    }

    [Fact]
    public void J6_LettingAnEggPassLosesTheRun()
    {
        GameController game = Run();
        Game.HitEgg();
        Game.Do("wait 0.5", "tap GoBtn");
        // Up to 300 frames (5 s) are stepped until the pointer passes the egg and the run ends.
        for (int i = 0; i < 300 && !game.IsGameOver; i++) EngineHost.Step(1f / 60f);
        Assert.True(game.IsGameOver);
        // The missed slot stays visible with EggLose, one play is counted at once, and the
        // continue button is ready before the panel appears 0.6 s later.
        GameObject lost = game.Egglst[game.LastLostId].gameObject;
        Assert.True(lost.activeSelf);
        Assert.Equal("EggLose", Sprite(lost));
        Assert.Equal(1, PlayerFightInfoDAO.Instance.GetTotalCount());
        Assert.True(UI_GameOve.Instence.ContinueObj.activeSelf);
        Assert.False(Game.Shown("GameOverPanel"));
        Game.Do("wait 0.6");
        Assert.True(Game.Shown("GameOverPanel/LoseGame"));
        Assert.False(Game.Shown("GameOverPanel/GameWin"));
        Assert.True(Game.Shown("ContinueBtn"));
        // Score 2 is a new best: both texts show 2, it is saved and reported once, NewScore and
        // sharing show, and egg 0's result card appears with a saved count of 0.
        Assert.Equal("2", Game.Text("CurrentScoreText"));
        Assert.Equal("2", Game.Text("BestScoreText"));
        Assert.Equal(2, PlayerScoreDAO.Instance.GetHighestScore());
        Assert.True(Game.Shown("NewScore"));
        Assert.True(Game.Shown("ClickShareScore"));
        Assert.Equal(new long[] { 2 }, Social.Scores);
        Assert.Equal("Egg0_Card", Sprite(GameObject.Find("ShowResult1/NewPicture")));
        Assert.Equal(0, PlayerEggCardDAO.Instance.GetDict()[0]);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TapOnAnEmptySlotLosesAndOnlyTheFirstLossOffersContinue()
    {
        GameController game = Run();
        // Slot 11 is empty at the start, so GO there loses and shows EggLose at that slot.
        Game.HitSlot(11);
        Assert.True(game.IsGameOver);
        Assert.True(game.Egglst[11].gameObject.activeSelf);
        Assert.Equal("EggLose", Sprite(game.Egglst[11].gameObject));
        // After one continue, the second loss offers no ContinueBtn and two plays are counted.
        Game.Do("wait 0.6", "tap ContinueBtn", "wait 0.5", "tap GoBtn");
        Lose(game);
        Assert.True(Game.Shown("GameOverPanel"));
        Assert.False(Game.Shown("ContinueBtn"));
        Assert.Equal(2, PlayerFightInfoDAO.Instance.GetTotalCount());
    }

    [Fact]
    public void J7_ContinueWatchesAnAdAndGoesOnAtTheSameLevel()
    {
        GameController game = LoseWithScore();
        // The continue button carries the ad mark; tapping it shows a rewarded video and resumes
        // at level 2 with score 2, and the next perfect hit makes 4.
        Assert.True(Game.Shown("ContinueBtn/ContinueAd"));
        Game.Do("tap ContinueBtn");
        Assert.Contains("show rewardedVideo", Advertisement.Calls);
        Assert.False(game.IsGameOver);
        Assert.False(Game.Shown("GameOverPanel"));
        Assert.Equal(2, PlayerAccountDB.CurrentAutoID);
        Assert.Equal("2", Game.Text("TemperatureText"));
        Assert.Equal("2", Game.Text("ScoreText"));
        Game.Do("wait 0.5", "tap GoBtn");
        Assert.True(game.GameStart);
        Game.HitEgg();
        Assert.False(game.IsGameOver);
        Assert.Equal(4, PlayerAccountDB.CurrentTotalScore);
    }

    [Fact]
    public void FifthDeathForcesAnAdThatPaysFiveCoinsThenContinueNeedsNoAdAndAWinShowsItsPanel()
    {
        GameController game = Run();
        // With four deaths saved this loss is the fifth: between 0.4 and 0.6 s the video placement
        // plays instead of rewardedVideo, the count resets to 0, and a flying coin pays 5, giving
        // 105 after 1.5 s more.
        PlayerFightInfoDAO.Instance.SaveDieCount(4);
        Game.HitSlot(11);
        Game.Do("wait 0.4");
        Assert.False(Game.Shown("GameOverPanel"));
        Game.Do("wait 0.2");
        Assert.Contains("show video", Advertisement.Calls);
        Assert.Equal(0, PlayerFightInfoDAO.Instance.GetTotalCount());
        Assert.True(Game.Shown("GameOverPanel/LoseGame"));
        Assert.True(Game.Shown("FlyCoinParent/FlyCoin(Clone)"));
        Assert.True(Game.Shown("ContinueBtn"));
        // This continue button has no ad mark, and tapping it shows no rewarded video.
        Assert.False(Game.Shown("ContinueBtn/ContinueAd"));
        Game.Do("wait 1.5");
        Assert.Equal(105, PlayerAccountDB.CurrentCoin);
        Assert.Equal("105", Game.Text("GameOverCoinText"));
        Game.Do("tap ContinueBtn");
        Assert.DoesNotContain("show rewardedVideo", Advertisement.Calls);
        Assert.False(game.IsGameOver);
        Assert.False(Game.Shown("GameOverPanel"));
        Game.Do("wait 0.5", "tap GoBtn");
        // Jumping to level 35 makes the next hit the winning one, which shows GameWin 0.6 s later.
        PlayerAccountDB.SetCurrentAutoID(35);
        Game.HitEgg();
        Assert.True(game.IsWin);
        Game.Do("wait 0.6");
        Assert.True(Game.Shown("GameOverPanel/GameWin"));
    }

    [Fact]
    public void J8_TryAgainRestartsAndMenuGoesBackToTheStartPage()
    {
        GameController game = LoseWithScore();
        // TryAgain resets level, score and egg count at once, and shows GO only after 3 s.
        Game.Do("tap TryAgain");
        Assert.Equal(1, PlayerAccountDB.CurrentAutoID);
        Assert.Equal("1", Game.Text("TemperatureText"));
        Assert.Equal("0", Game.Text("ScoreText"));
        Assert.Equal("0", Game.Text("EggCountText"));
        Assert.False(Game.Shown("GameOverPanel"));
        Assert.False(Game.Shown("GoBtn"));
        Game.Do("wait 3");
        Assert.True(Game.Shown("GoBtn"));
        Game.Do("tap GoBtn");
        Lose(game);
        // Losing with 0 keeps the best of 2, hides NewScore and sharing, and reports no score
        // again.
        Assert.Equal("0", Game.Text("CurrentScoreText"));
        Assert.Equal("2", Game.Text("BestScoreText"));
        Assert.False(Game.Shown("NewScore"));
        Assert.False(Game.Shown("ClickShareScore"));
        Assert.Single(Social.Scores);
        Advertisement.Calls.Clear();
        Game.Do("tap MenuBtnClick");
        Assert.True(Game.Shown("StartMainPage/StartImage"));
        Assert.False(Game.Shown("GameOverPanel"));
        Assert.False(game.IsGameOver);
        Assert.Equal(new[] { "banner show banner" }, Advertisement.Calls);
    }

    [Fact]
    public void ReturnFromTheCollectionAfterGameOverGoesToTheStartPage()
    {
        GameController game = Run();
        Lose(game);
        Game.Do("tap ShowResult1/AbstractEggBtn");
        Assert.True(Game.Shown("AbstractPage"));
        Advertisement.Calls.Clear();
        // Return after a game over goes to the start page instead of the panel and shows the
        // banner.
        Game.Do("tap AbstractPage/ReturnBtn");
        Assert.False(Game.Shown("AbstractPage"));
        Assert.True(Game.Shown("StartMainPage/StartImage"));
        Assert.False(Game.Shown("GameOverPanel"));
        Assert.Contains("banner show banner", Advertisement.Calls);
    }

    [Fact]
    public void J9_AdCoinsTickUpOnBothCoinTexts()
    {
        GameController game = Run();
        Lose(game);
        // A finished rewarded ad hides its button and sends coins that arrive over time: 101 to
        // 104 after 0.95 s, then 105 to 119 with both coin texts equal, and LookAdAddCoin back at
        // 0.
        Game.Do("tap ClickAddCoinAd");
        Assert.Contains("show rewardedVideo", Advertisement.Calls);
        Assert.False(Game.Shown("ClickAddCoinAd"));
        Assert.True(Game.Shown("FlyCoinParent/FlyCoin(Clone)"));
        Game.Do("wait 0.95");
        Assert.InRange(PlayerAccountDB.CurrentCoin, 101, 104);
        Game.Do("wait 2");
        int coins = PlayerAccountDB.CurrentCoin;
        Assert.InRange(coins, 105, 119);
        Assert.Equal(coins.ToString(), Game.Text("GameOverCoinText"));
        Assert.Equal(coins.ToString(), UI_Game.Instance.AllCoinText.text);
        Assert.Equal(0, game.LookAdAddCoin);
    }

    [Fact]
    public void SkippedOrFailedAdsGiveNothing()
    {
        GameController game = Run();
        Lose(game);
        // A skipped ad adds no coins and keeps its button; a failed continue leaves the run over
        // with the panel up, while each tap still shows one rewarded video.
        Advertisement.NextResult = ShowResult.Skipped;
        Game.Do("tap ClickAddCoinAd", "wait 2");
        Assert.Contains("show rewardedVideo", Advertisement.Calls);
        Assert.Equal(100, PlayerAccountDB.CurrentCoin);
        Assert.Equal("100", Game.Text("GameOverCoinText"));
        Assert.True(Game.Shown("ClickAddCoinAd"));
        Assert.False(Game.Shown("FlyCoin(Clone)"));
        Advertisement.NextResult = ShowResult.Failed;
        Game.Do("tap ContinueBtn", "wait 0.5");
        Assert.Equal(2, Advertisement.Calls.Count(c => c == "show rewardedVideo"));
        Assert.True(game.IsGameOver);
        Assert.True(Game.Shown("GameOverPanel"));
    }

    [Fact]
    public void J10_ShareSendsTheBestScoreInTheCurrentLanguage()
    {
        LoseWithScore();
        // The English text is compared exactly, double space included; ClickChangeBtn switches to
        // Chinese for the second share.
        Game.Do("tap ClickShareScore");
        ShareContent shared = Assert.Single(ShareSDK.Calls);
        Assert.Equal("TheEggs", shared.Title);
        Assert.Equal("I got a 2score on  <TheEggs>! Are you going to challenge me?", shared.Text);
        Game.Do("tap ClickChangeBtn", "tap ClickShareScore");
        Assert.Equal("玩蛋嘞", ShareSDK.Calls[1].Title);
        Assert.Equal("我在《玩蛋嘞》获得了2分的新纪录！我一定是拥有操纵时间的超能力，你要来挑战下吗？", ShareSDK.Calls[1].Text);
    }

    [Fact]
    public void J11_ANewBestIsReportedAndTheBoardShows()
    {
        LoseWithScore();
        // Reaching a best of 2 reports it to the board named in the call, and ShowRankList then
        // opens the leaderboard.
        Assert.Contains("report 2 CgkI_TheEggs_BestScore", Social.Calls);
        Game.Do("tap ShowRankList");
        Assert.Equal("show leaderboard", Social.Calls.Last());
    }

    [Fact]
    public void LevelFiveDoneGivesAFlyingCoinAndFiveCoins()
    {
        GameController game = Run();
        PlayerAccountDB.SetCurrentAutoID(5);
        // Finishing level 5 raises TemperatureText to 6 and the best level to 5 and sends a flying
        // coin worth 5, giving 105 after 1.5 s.
        Game.HitEgg();
        Assert.Equal("6", Game.Text("TemperatureText"));
        Assert.Equal(5, PlayerAccountDB.BestLevel);
        Assert.True(Game.Shown("FlyCoinParent/FlyCoin(Clone)"));
        Game.Do("wait 1.5");
        Assert.Equal(105, PlayerAccountDB.CurrentCoin);
        Assert.Equal("105", Game.Text("AllCoinText"));
        Assert.False(game.IsGameOver);
    }

    [Fact]
    public void FinishingLevel35ShowsTheWinPanel()
    {
        GameController game = Run();
        // The loss shows LoseGame first; after continuing, the level 35 win swaps the panel to
        // GameWin with LoseGame hidden and best level 35.
        Lose(game);
        Assert.False(Game.Shown("GameOverPanel/GameWin"));
        Game.Do("tap ContinueBtn", "wait 0.5", "tap GoBtn");
        PlayerAccountDB.SetCurrentAutoID(35);
        Game.HitEgg();
        Assert.True(game.IsWin);
        Assert.Equal(35, PlayerAccountDB.BestLevel);
        Game.Do("wait 0.6");
        Assert.True(Game.Shown("GameOverPanel/GameWin"));
        Assert.False(Game.Shown("GameOverPanel/LoseGame"));
    }

    [Fact]
    public void J17_TheBoxFillsByLevelAndEachHitPlaysTheEggsStage()
    {
        GameController game = Run();
        // At level 1 EggBox1 holds one egg at (-100, 100) with Box_8 and Stage1 shown.
        UI_EggHatchingAnimationList egg = Assert.Single(GameObject.Find("EggBox1").GetComponentsInChildren<UI_EggHatchingAnimationList>());
        Assert.Equal("Egg(Clone)", egg.name);
        Assert.Equal(new Vector3(-100, 100, 0), egg.transform.parent.localPosition);
        Assert.Equal("Box_8", Sprite(GameObject.Find("EggBox1/BoxBg")));
        Assert.True(Game.Shown("EggBox1/EggPos0/Egg(Clone)/Stage1"));
        // A hit sets Status 2, shown as Stage3 in place of Stage1, while EggBox2 already holds
        // level 2's two eggs.
        Game.HitEgg();
        Assert.Equal(2, egg.Status);
        Assert.True(Game.Shown("EggBox1/EggPos0/Egg(Clone)/Stage3"));
        Assert.False(Game.Shown("EggBox1/EggPos0/Egg(Clone)/Stage1"));
        Assert.Equal(2, GameObject.Find("EggBox2").GetComponentsInChildren<UI_EggHatchingAnimationList>().Length);
        // FirstLoadInfo rebuilds the boxes for the set level: level 6 fills EggBox2 with 9 eggs
        // and Box_9, and level 3 fills EggBox1 with 3 unhit eggs and Box_8.
        PlayerAccountDB.SetCurrentAutoID(6);
        game.FirstLoadInfo();
        Game.Do("wait 0");
        Assert.Equal(9, GameObject.Find("EggBox2").GetComponentsInChildren<UI_EggHatchingAnimationList>().Length);
        Assert.Equal("Box_9", Sprite(GameObject.Find("EggBox2/BoxBg")));
        PlayerAccountDB.SetCurrentAutoID(3);
        game.FirstLoadInfo();
        Game.Do("wait 0");
        UI_EggHatchingAnimationList[] box1 = GameObject.Find("EggBox1").GetComponentsInChildren<UI_EggHatchingAnimationList>();
        Assert.Equal(3, box1.Length);
        Assert.All(box1, e => Assert.Equal(0, e.Status));
        Assert.Equal("Box_8", Sprite(GameObject.Find("EggBox1/BoxBg")));
    }

    [Fact]
    public void J21_BackupDialLaysOutShowsAnEggAndAdvances()
    {
        Game.Start();
        // A UI_Controller built by hand, with a pointer at Euler(180, 0, 90), speed 40 and 21
        // hidden slots, lays the slots out on its first frame.
        UI_Controller dial = new GameObject("BackupDial").AddComponent<UI_Controller>();
        dial.ZhiZhenObj = new GameObject("Pointer").transform;
        dial.ZhiZhenObj.localEulerAngles = new Vector3(180, 0, 90);
        dial.turnSpeed = 40;
        dial.Egglst = Enumerable.Range(0, 21).Select(i => new GameObject("Slot" + i).transform).ToArray();
        foreach (Transform slot in dial.Egglst) slot.gameObject.SetActive(false);
        EngineHost.Step(1f / 60f);
        // Slots are 360/44 ≈ 8.18° apart with the 90° step left empty: slot 9 sits at 10 steps
        // (81.8°) and slot 10 at 12 steps (98.2°).
        Assert.Equal(360f / 44f * 10, dial.Egglst[9].localEulerAngles.z, 3);
        Assert.Equal(360f / 44f * 12, dial.Egglst[10].localEulerAngles.z, 3);
        Transform shown = Assert.Single(dial.Egglst, e => e.gameObject.activeSelf);
        Assert.InRange(Array.IndexOf(dial.Egglst, shown), 11, 19);
        // The first GO starts the pointer turning; the second stops it and shows one different
        // slot, the one at IndexLst[0].
        dial.ClickGoBtn();
        Assert.True(dial.GameStart);
        Quaternion from = dial.ZhiZhenObj.rotation;
        EngineHost.Run(0.2f);
        Assert.NotEqual(from, dial.ZhiZhenObj.rotation);
        dial.ClickGoBtn();
        Assert.False(dial.GameStart);
        Transform next = Assert.Single(dial.Egglst, e => e.gameObject.activeSelf);
        Assert.NotEqual(shown, next);
        Assert.Equal(dial.Egglst[dial.IndexLst[0]], next);
        Assert.Empty(EngineHost.Exceptions);
    }
}
