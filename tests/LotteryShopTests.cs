/*
 * Drives the egg collection page, its lottery and its role shop through taps, drags and waits,
 * then checks saves, coins, texts, sprites, colours and animation states. Each test starts from
 * empty saves with 100 coins and no draws. Save_FirstEnterGame is called where a random draw is
 * wanted instead of the new player's default egg. Lottery steps are checked at fixed clock times.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;

public class LotteryShopTests
{
    static float EggBgX()
    {
        return Game.Find<Transform>("EggBg").localPosition.x;
    }

    /// <summary>
    /// A drag of -50 moves the role shop one page forward and +50 one page back; the first and last
    /// pages hold.
    /// </summary>
    static void Drag(int times, int dx)
    {
        for (int i = 0; i < times; i++) Game.Do("drag Panel_Shop_RoleWindow/Drag " + dx);
    }

    [Fact]
    public void J14_CollectionPageShowsSavedCardsDragsAndReturns()
    {
        Game.Start();
        Game.Do("tap AbstractEggBtn");
        Assert.True(Game.Shown("AbstractPage"));
        // With no saved cards the card is hidden and its empty background shown; ZheZhao3 is up
        // and ZheZhao4 is not.
        Assert.False(Game.Shown("EggCard3"));
        Assert.True(Game.Shown("EggCardBg3"));
        Assert.Equal("YingDao_3", Game.Find<Animator>("Tutorial").CurrentState);
        Assert.False(Game.Shown("ZheZhao4"));
        Assert.True(Game.Shown("ZheZhao3"));
        // The background follows the drag but is clamped to [-450, 300] on 1080×1920: +120 lands
        // at 120, +1000 more stops at 300, and -2000 stops at -450.
        Game.Do("drag EggBg/Drag 120");
        Assert.Equal(120f, EggBgX());
        Game.Do("drag EggBg/Drag 1000");
        Assert.Equal(300f, EggBgX());
        Game.Do("drag EggBg/Drag -2000");
        Assert.Equal(-450f, EggBgX());
        // Return does nothing while CanClickReturn is false.
        UI_StartPage.Instence.CanClickReturn = false;
        Game.Do("tap AbstractPage/ReturnBtn");
        Assert.True(Game.Shown("AbstractPage"));
        UI_StartPage.Instence.CanClickReturn = true;
        Game.Do("tap AbstractPage/ReturnBtn");
        Assert.False(Game.Shown("AbstractPage"));
        // Reopening the page reads the saved counts again: card 3 shows without its background,
        // card 2 stays hidden, and 40 coins show with NotCanBug up.
        Dictionary<int, int> cards = PlayerEggCardDAO.Instance.GetDict();
        cards[3] = 3;
        PlayerEggCardDAO.Instance.SaveCard(cards);
        PlayerAccountDB.SetCurrentCoin(40);
        Game.Do("tap AbstractEggBtn");
        Assert.True(Game.Shown("EggCard3"));
        Assert.False(Game.Shown("EggCardBg3"));
        Assert.False(Game.Shown("EggCard2"));
        Assert.Equal("40", Game.Text("ShopCoinText"));
        Assert.True(Game.Shown("NotCanBug"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void EggBackgroundDragIsClampedForA4To3Screen()
    {
        Game.Start();
        // The screen is resized after Start but before the page opens; at 1536×2048 the clamp
        // narrows to [-350, 180].
        EngineHost.SetScreenSize(1536, 2048);
        Game.Do("tap AbstractEggBtn", "drag EggBg/Drag 1000");
        Assert.Equal(180f, EggBgX());
        Game.Do("drag EggBg/Drag -2000");
        Assert.Equal(-350f, EggBgX());
    }

    [Fact]
    public void J15_LotteryDrawsSavesAndShowsAnEgg()
    {
        Game.Start();
        // Marks the first entry done, so the draw is random and not the new player's default egg.
        PlayerFightInfoDAO.Instance.Save_FirstEnterGame();
        // The draw runs although no draws are stored, the count stays 0, and the overlay, timeline
        // and locked return all start together.
        Game.Do("tap AbstractEggBtn", "tap On_LotteryClick");
        Assert.Equal(0, PlayerAccountDB.LotteryCount);
        Assert.Equal("(0)", Game.Text("LotteryCount"));
        Assert.True(Game.Shown("OpenTimeLBO/TimeLineOverlay"));
        Assert.True(Game.Find<PlayableDirector>("LotteryTimeline").time > 0);
        Assert.False(UI_StartPage.Instence.CanClickReturn);
        // At 6.3 s one egg is saved with an id from 2 to 10, its icon named after the id minus one
        // (id 4 shows Egg3_Icon), and its slot is still grey.
        Game.Do("wait 6.3");
        List<int> won = PlayerWinningEggDAO.Instance.GetWinningEgg();
        int id = Assert.Single(won);
        Assert.InRange(id, 2, 10);
        Assert.Equal("Egg" + (id - 1) + "_Icon", Game.Find<Image>("CurrentNewEgg").sprite.name);
        Assert.Equal(Color.gray, Game.Find<Image>("WinEgg" + id).color);
        Assert.False(UI_StartPage.Instence.CanClickReturn);
        // By 6.7 s the slot is white and return unlocks; the overlay lasts until 7.7 s, then
        // ZheZhao5 shows until 8.8 s.
        Game.Do("wait 0.4");
        Assert.Equal(Color.white, Game.Find<Image>("WinEgg" + id).color);
        Assert.True(UI_StartPage.Instence.CanClickReturn);
        Assert.True(Game.Shown("OpenTimeLBO/TimeLineOverlay"));
        Game.Do("wait 1");
        Assert.False(Game.Shown("OpenTimeLBO/TimeLineOverlay"));
        Assert.True(Game.Shown("ZheZhao5"));
        Game.Do("wait 1.1");
        Assert.False(Game.Shown("ZheZhao5"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AdNeededButtonGivesOneChanceAnHour()
    {
        Game.Start();
        PlayerFightInfoDAO.Instance.Save_FirstEnterGame();
        Game.Do("tap AbstractEggBtn", "tap On_LotteryClick", "wait 9", "tap On_LotteryClick");
        Assert.True(Game.Logged("没有抽奖的次数了"));
        // wait 0 lets the ad result, passed on the next frame, arrive; exactly one rewarded video
        // grants one draw.
        Game.Do("tap AdNeeded", "wait 0");
        Assert.Single(Advertisement.Calls, "show rewardedVideo");
        Assert.Equal(1, PlayerAccountDB.LotteryCount);
        string first = Game.Text("Countdown");
        // The countdown starts just under an hour; Substring(6) takes its seconds, e.g. 57, which
        // must read 56 after 1.5 s.
        Assert.Matches(@"^00:59:5\d$", first);
        Game.Do("wait 1.5");
        Assert.Equal("(1)", Game.Text("LotteryCount"));
        Assert.Equal(int.Parse(first.Substring(6)) - 1, int.Parse(Game.Text("Countdown").Substring(6)));
        // Within the hour AdNeeded shows no second ad and grants nothing.
        Game.Do("tap On_LotteryClick", "wait 9", "tap AdNeeded", "wait 0");
        Assert.Single(Advertisement.Calls, "show rewardedVideo");
        Assert.Equal(0, PlayerAccountDB.LotteryCount);
    }

    [Fact]
    public void FirstLotteryGivesTheDefaultEggThenNeedsAnAd()
    {
        Game.Start();
        // Without Save_FirstEnterGame the first draw gives id 1, shown as Egg0_Icon.
        Game.Do("tap AbstractEggBtn", "tap On_LotteryClick", "wait 6.4");
        Assert.Equal("Egg0_Icon", Game.Find<Image>("CurrentNewEgg").sprite.name);
        Assert.Equal(new[] { 1 }, PlayerWinningEggDAO.Instance.GetWinningEgg());
        Game.Do("tap On_LotteryClick");
        Assert.True(Game.Logged("没有抽奖的次数了"));
        Assert.True(Game.Shown("AdNeeded"));
        Assert.Equal(0, PlayerAccountDB.LotteryCount);
        Assert.Equal("(0)", Game.Text("LotteryCount"));
        Assert.True(Game.Find<PlayableDirector>("LotteryTimeline").time > 6.4);
        Game.Do("wait 3");
        Assert.Equal(Color.white, Game.Find<Image>("WinEgg1").color);
        // Dragging away and back redraws page 1 with the drawn role owned; page 2's role is then
        // bought with the starting coins.
        Drag(1, -50);
        Drag(1, 50);
        Assert.True(Game.Shown("AlreadyHave"));
        Drag(1, -50);
        Game.Do("tap ClickCoinBug");
        Assert.Equal(new[] { 1, 2 }, PlayerWinningEggDAO.Instance.GetWinningEgg());
        Assert.Equal("YingDao_1", Game.Find<Animator>("Tutorial").CurrentState);
    }

    [Fact]
    public void AnEggDrawnInTheLotteryComesUpOnTheDial()
    {
        Game.Start();
        Game.Do("tap AbstractEggBtn", "tap On_LotteryClick", "wait 9", "key Alpha2");
        PlayerFightInfoDAO.Instance.Save_FirstEnterGame();
        Game.Do("tap On_LotteryClick", "wait 9");
        List<int> won = PlayerWinningEggDAO.Instance.GetWinningEgg();
        Assert.Equal(2, won.Count);
        HashSet<int> dial = new HashSet<int>();
        // Across 50 samples the dial's first egg is exactly dial ID 0 for lottery id 1 or won[1] -
        // 1 for the other egg, so dial IDs are lottery ids less one.
        for (int i = 0; i < 50; i++) dial.Add(PlayerAccountDB.GetShowEggList(null)[0].ID);
        Assert.Equal(new HashSet<int> { 0, won[1] - 1 }, dial);
    }

    [Fact]
    public void LotteryDrawsByContiguousRangesAndSplitsTypesByConfig()
    {
        Game.Start();
        List<EggInfo> eggs = LoadGameConfigDB.Instance.GetEggPrefabList();
        HashSet<int> drawn = new HashSet<int>();
        // In 1000 draws each ID from 1 to 9 appears and ID 0 never does, matching ranges that
        // begin at row 1.
        for (int i = 0; i < 1000; i++) drawn.Add(PlayerWinningEggProbability.Instance.GetTopEggRandom(eggs).ID);
        Assert.Equal(new HashSet<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, drawn);
        Assert.Equal(0, eggs[1].ProbabilityStart);
        // Each row's range is as wide as its probability and starts where the row before ends,
        // from 0 at row 1 to 100 at row 9; e.g. probabilities 20 and 15 give 0–20 and 20–35.
        for (int i = 1; i < eggs.Count; i++)
        {
            Assert.Equal(eggs[i].EggLotteryProbability, eggs[i].ProbabilityEnd - eggs[i].ProbabilityStart);
            if (i > 1) Assert.Equal(eggs[i - 1].ProbabilityEnd, eggs[i].ProbabilityStart);
        }
        Assert.Equal(100, eggs[9].ProbabilityEnd);
        int saved = AppConfig.XiaoHuangJiCaiDanGaiLv;
        try
        {
            HashSet<int> types = new HashSet<int>();
            // Over 200 picks each, 100 percent yields only type 0 and -1 yields only type 1;
            // finally restores the shared static.
            AppConfig.XiaoHuangJiCaiDanGaiLv = 100;
            for (int i = 0; i < 200; i++) types.Add(PlayerWinningEggProbability.Instance.GetEggTypeRandomIndex());
            Assert.Equal(new HashSet<int> { 0 }, types);
            types.Clear();
            AppConfig.XiaoHuangJiCaiDanGaiLv = -1;
            for (int i = 0; i < 200; i++) types.Add(PlayerWinningEggProbability.Instance.GetEggTypeRandomIndex());
            Assert.Equal(new HashSet<int> { 1 }, types);
        }
        finally
        {
            AppConfig.XiaoHuangJiCaiDanGaiLv = saved;
        }
    }

    [Fact]
    public void J16_RoleShopBrowsesAndBuysARole()
    {
        Game.Start();
        Game.Do("tap AbstractEggBtn");
        // A back drag holds page 1 (log 11-1); its coin price of 100 is covered by the starting
        // coins, so NotCanBug is hidden.
        Drag(1, 50);
        Assert.Equal("11-1", Game.Text("PlayableDirectorBO/Log"));
        Assert.True(Game.Shown("CoinLock"));
        Assert.False(Game.Shown("NotCanBug"));
        Assert.Equal("100", Game.Text("CoinUnlockText"));
        Drag(1, -50);
        Assert.Equal("12-2", Game.Text("PlayableDirectorBO/Log"));
        Assert.True(Game.Find<PlayableDirector>("Shop12").time > 0);
        Assert.Equal(0, Game.Find<PlayableDirector>("Shop21").time);
        Assert.Equal("100", Game.Text("CoinUnlockText"));
        Assert.False(Game.Shown("NotCanBug"));
        Drag(1, 50);
        Assert.Equal("21-1", Game.Text("PlayableDirectorBO/Log"));
        // Buying spends all 100 coins, saves role 1, shows AlreadyHave with Purchased, sets both
        // coin texts to 0 and logs item 1, amount 1, price 100.
        Game.Do("tap ClickCoinBug");
        Assert.Equal(0, PlayerAccountDB.CurrentCoin);
        Assert.Contains(1, PlayerWinningEggDAO.Instance.GetWinningEgg());
        Assert.True(Game.Shown("AlreadyHave"));
        Assert.False(Game.Shown("CoinLock"));
        Assert.Equal("Purchased", Game.Text("AlrHaveText"));
        Assert.Equal("0", Game.Text("ShopCoinText"));
        Assert.Equal("0", Game.Text("AllCoinText"));
        Assert.Contains("buy 1 1 100", Umeng.GA.Calls);
        Assert.Equal("YingDao_1", Game.Find<Animator>("Tutorial").CurrentState);
        Assert.False(Game.Shown("ZheZhao5"));
        // Role 1 then shows white with score 1, and role 2 grey with no score.
        Assert.Equal(Color.white, Game.Find<Image>("Role1/Icon").color);
        Assert.Equal("1", Game.Text("Role1/ScoreBg/ScoreText"));
        Assert.Equal(Color.gray, Game.Find<Image>("Role2/Icon").color);
        Assert.False(Game.Shown("Role2/ScoreBg"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void BuyingWithTooFewCoinsChangesNothing()
    {
        Game.Start();
        Game.Do("tap AbstractEggBtn");
        // Page 4's role is out of reach of the 100 starting coins, so the tap changes no coins,
        // saves or analytics.
        Drag(3, -50);
        Game.Do("tap ClickCoinBug");
        Assert.Equal(100, PlayerAccountDB.CurrentCoin);
        Assert.Empty(PlayerWinningEggDAO.Instance.GetWinningEgg());
        Assert.Equal("100", Game.Text("ShopCoinText"));
        Assert.True(Game.Shown("NotCanBug"));
        Assert.False(Game.Shown("AlreadyHave"));
        Assert.Empty(Umeng.GA.Calls);
    }

    [Fact]
    public void LevelRoleUnlocksAtItsBestLevel()
    {
        Game.Start();
        Game.Do("tap AbstractEggBtn");
        // Page 3 is level-locked; NotCanBug stays until the best level reaches 5.
        Drag(2, -50);
        Assert.True(Game.Shown("LevelLock"));
        Assert.False(Game.Shown("CoinLock"));
        Assert.True(Game.Shown("NotCanBug"));
        Assert.Equal("Level 5 Unlock", Game.Text("LevelUnlockText"));
        PlayerAccountDB.SetBestLevel(5);
        // Language 0 is Chinese; dragging away and back redraws the page with both changes.
        PlayerAccountDB.SetLanguage(0);
        Drag(1, -50);
        Drag(1, 50);
        Assert.True(Game.Shown("LevelLock"));
        Assert.False(Game.Shown("NotCanBug"));
        Assert.Equal("第 5 关解锁", Game.Text("LevelUnlockText"));
        Game.Do("tap On_ClickLevel");
        Assert.Contains(3, PlayerWinningEggDAO.Instance.GetWinningEgg());
        Assert.True(Game.Shown("AlreadyHave"));
        Assert.Equal("已拥有", Game.Text("AlrHaveText"));
        // Eight more forward drags stop at page 10, logged as 1010-10.
        Drag(8, -50);
        Assert.Equal("1010-10", Game.Text("PlayableDirectorBO/Log"));
    }

    [Fact]
    public void J22_LotteryAnimatorStatesHideOnScrollAndEndExitsCleanly()
    {
        Game.Start();
        Game.Do("tap AbstractEggBtn");
        Animator animator = Game.Find<UI_EggLotteryManage>("EggLottery").m_Animator;
        // With these behaviours attached, playing End then Idle must not throw and must keep
        // EggLottery shown, while Scroll hides it.
        animator.AddStateBehaviour("End", new Animator_EggLottery_StateEnd());
        animator.AddStateBehaviour("Scroll", new Animator_EggLottery_StateScroll());
        animator.Play("End");
        animator.Play("Idle");
        Assert.Empty(EngineHost.Exceptions);
        Assert.True(Game.Shown("EggLottery"));
        animator.Play("Scroll");
        Assert.False(Game.Shown("EggLottery"));
    }
}
