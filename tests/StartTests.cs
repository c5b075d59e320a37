/*
 * Scene and UI tests that launch the game through Game.Start, with an optional scene, system
 * language and kept saves. They drive it with scripted Game.Do commands ("wait", "tap", "key") and
 * check the result through EngineHost's scene name, quit flag, log lines and exception list. They
 * also check UI lookups, and the ad and analytics call logs that record what the game requested.
 * Many tests end by asserting that no exception was thrown along the way.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void J1_StartSceneLoadsMainSceneAfterThreeSecondsOrOnTap()
    {
        Game.Start("StartScene");
        // At 2.9 s the start scene is still loaded. After 0.2 s more (3.1 s in total) the main
        // scene must be active.
        Game.Do("wait 2.9");
        Assert.Equal("StartScene", EngineHost.SceneName);
        Game.Do("wait 0.2");
        Assert.Equal("MainScene", EngineHost.SceneName);
        Assert.True(Game.Shown("StartImage"));

        Game.Start("StartScene");
        // Tapping skips the timer and loads the main scene immediately.
        Game.Do("tap StartGame");
        Assert.Equal("MainScene", EngineHost.SceneName);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void J3_FirstLaunchSetsUpTheStartPage()
    {
        // With the prefs path cleared, the relaunch is treated as a first launch. The won egg
        // written below is dropped, and coins are set to 100 instead of the 7 written.
        EngineHost.PlayerPrefsPath = null;
        PlayerWinningEggDAO.Instance.Save_WinningEgg(5);
        PlayerAccountDB.SetCurrentCoin(7);
        Game.Start(keepSaves: true);

        Assert.Empty(PlayerWinningEggDAO.Instance.GetWinningEgg());
        Assert.Equal(100, PlayerAccountDB.CurrentCoin);
        Assert.Equal("100", Game.Text("AllCoinText"));
        // Overlays ZheZhao0 to ZheZhao5 are shown except for index 3.
        for (int i = 0; i < 6; i++) Assert.Equal(i != 3, Game.Shown("ZheZhao" + i));
        // A first launch with the default system language selects language 1, so the English flag,
        // logo and texts are expected.
        Assert.Equal(1, PlayerAccountDB.Language);
        Assert.Equal("Flag_EN", Game.Find<Image>("ClickChangeBtn").sprite.name);
        Assert.Equal("Logo_EN", Game.Find<Image>("Logo").sprite.name);
        Assert.True(Game.Shown("LogoText_EN"));
        Assert.False(Game.Shown("LogoText_CH"));
        Assert.Equal("Start", Game.Text("StartText"));
        Assert.Equal("Settings", Game.Text("SettingsTitle"));
        Assert.Equal("Music", Game.Text("MusicText"));
        Assert.Equal("Sound", Game.Text("SoundText"));
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(1, PlayerAccountDB.LotteryCount);
        Assert.Contains("banner show banner", Advertisement.Calls);

        Animator chick = Game.Find<Animator>("Chick");
        AudioSource voice = Game.Find<AudioSource>("VoiceContorller");
        // After 3 s the chick animation and its call sound play. Forcing Idle and waiting 4 s more
        // shows that the animation repeats.
        Game.Do("wait 3");
        Assert.Equal("JiWo2", chick.CurrentState);
        Assert.Equal("ChickCall", voice.clip.name);
        chick.Play("Idle");
        Game.Do("wait 4");
        Assert.Equal("JiWo2", chick.CurrentState);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void SecondLaunchAfterARunSkipsTheFirstLaunchSteps()
    {
        Game.Start();
        Game.Do("tap StartImage");
        PlayerWinningEggDAO.Instance.Save_WinningEgg(5);
        PlayerAccountDB.SetCurrentCoin(42);
        // The system language is Chinese, but the saved language 1 from the first launch still
        // wins, so the texts stay English.
        Game.Start(keepSaves: true, language: SystemLanguage.ChineseSimplified);

        Assert.Equal(new[] { 5 }, PlayerWinningEggDAO.Instance.GetWinningEgg());
        Assert.Equal("42", Game.Text("AllCoinText"));
        Assert.False(Game.Shown("Tutorial"));
        Assert.Equal(1, PlayerAccountDB.Language);
        Assert.Equal("Start", Game.Text("StartText"));
        // No lottery chance is granted on a later launch within the same period.
        Assert.Equal(0, PlayerAccountDB.LotteryCount);
    }

    [Fact]
    public void J4_TapStartBeginsARun()
    {
        Game.Start();
        PlayerAccountDB.SetCurrentAutoID(7);
        PlayerAccountDB.SetCurrentTotalScore(50);
        // Starting a run resets the saved auto id from 7 to 1 and the total score from 50 to 0.
        Game.Do("tap StartImage");
        GameController game = GameController.Instence;

        Assert.Equal("<color=#ffffffff>Start</color>", Game.Text("StartText"));
        Assert.Equal("StartBtn_Up", Game.Find<Image>("StartImage").sprite.name);
        Assert.Equal(1, PlayerAccountDB.CurrentAutoID);
        Assert.Equal(0, PlayerAccountDB.CurrentTotalScore);
        Assert.Equal("0", Game.Text("ScoreText"));
        Assert.Equal("1", Game.Text("TemperatureText"));
        int eggs = PlayerAccountDB.GetDifficultyInfo().ShowEggCount;
        // The egg box holds exactly ShowEggCount eggs, and each egg the player must click is
        // active at its chosen position.
        Assert.Equal(eggs, Game.Find<UI_EggBoxPos>("EggBox1").m_EggGOList.Count);
        Assert.True(game.CurrentEggNeedClickCount > 0);
        for (int i = 0; i < game.CurrentEggNeedClickCount; i++) Assert.True(game.Egglst[game.EggPositionLst[i]].gameObject.activeSelf);
        Assert.Equal(1, PlayerFightInfoDAO.Instance.Get_EnterGameState());
        Assert.False(Game.Shown("Tutorial"));
        // The banner ad is hidden as the run starts, and this must be the last ad call.
        Assert.Equal("banner hide", Advertisement.Calls.Last());
        Assert.Contains("event ClickStart", Umeng.Analytics.Calls);

        Assert.False(Game.Shown("GoBtn"));
        // The Go button appears only after a 3 s delay, by which time the start page is gone.
        Game.Do("wait 3");
        Assert.True(Game.Shown("GoBtn"));
        Assert.False(Game.Shown("StartMainPage"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void J12_SettingsToggleSoundLanguageAndDeveloperInfo()
    {
        Game.Start(language: SystemLanguage.ChineseSimplified);
        Animator settings = Game.Find<Animator>("SettingsPage");
        // A Chinese system language on a fresh launch shows the Chinese settings title.
        Assert.Equal("设置", Game.Text("SettingsTitle"));
        Game.Do("tap SetBtn");
        Assert.Equal("ZhuJieMian_SheZhi", settings.CurrentState);

        AudioSource music = Game.Find<AudioSource>("BgMusic");
        AudioSource sound = Game.Find<AudioSource>("VoiceContorller");
        AudioSource chick = Game.Find<AudioSource>("ChichenFigthCilp");
        // Tapping both toggles once silences all three audio sources. Tapping them again restores
        // the fixed levels 0.15, 0.5 and 0.7.
        Game.Do("tap OpenVoiceBtn", "tap OpenCilpBtn");
        Assert.Equal(0f, music.volume);
        Assert.Equal(0f, sound.volume);
        Assert.Equal(0f, chick.volume);
        Assert.True(Game.Shown("MusicOff") && Game.Shown("SoundOff"));
        Game.Do("tap OpenVoiceBtn", "tap OpenCilpBtn");
        Assert.Equal(0.15f, music.volume);
        Assert.Equal(0.5f, sound.volume);
        Assert.Equal(0.7f, chick.volume);
        Assert.True(Game.Shown("MusicOn") && Game.Shown("SoundOn"));

        // The flag button switches between language 1 (English) and Chinese, updating the flag,
        // logo and texts in the same step.
        Game.Do("tap ClickChangeBtn");
        Assert.Equal(1, PlayerAccountDB.Language);
        Assert.Equal(GameLanguage.English, PlayerFightInfoDAO.Instance.GetCurrentLanguage());
        Assert.Equal("Flag_EN", Game.Find<Image>("ClickChangeBtn").sprite.name);
        Assert.Equal("Logo_EN", Game.Find<Image>("Logo").sprite.name);
        Assert.Equal("Settings", Game.Text("SettingsTitle"));
        Assert.Equal("Start", Game.Text("StartText"));
        Game.Do("tap ClickChangeBtn");
        Assert.Equal(GameLanguage.Chinese, PlayerFightInfoDAO.Instance.GetCurrentLanguage());
        Assert.Equal("Flag_CH", Game.Find<Image>("ClickChangeBtn").sprite.name);
        Assert.Equal("音乐", Game.Text("MusicText"));

        Game.Do("tap LookProductorBtn");
        Assert.Equal("开发者", Game.Text("DeveloperText"));
        Game.Do("tap CloseCreat");
        Assert.False(Game.Shown("DeveloperInfo"));
        // Each developer link is opened through a logged OpenURL call.
        Game.Do("tap LoadPath", "tap LoadShuSi", "tap OpenSelfGame");
        Assert.True(Game.Logged("OpenURL https://www.taptap.com/app/140693"));
        Assert.True(Game.Logged("OpenURL https://www.taptap.com/app/130231"));
        Assert.True(Game.Logged("OpenURL https://itunes.apple.com/cn/app/The-Eggs/id1403330552"));
        Game.Do("tap SettingsPage/ReturnBtn");
        // Return plays the closing state, which differs from the opening state by its trailing 1.
        Assert.Equal("ZhuJieMian_SheZhi1", settings.CurrentState);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void J13_OurGamesOpenStorePages()
    {
        Game.Start();
        Assert.True(Game.Shown("ShowRankList"));
        Assert.False(Game.Shown("NoRankList"));
        Game.Do("tap OurGameBtn");
        Assert.Equal("ZhuJieMian_SheZhi", Game.Find<Animator>("OurGamePage").CurrentState);
        // Each button opens a store page whose link ends with that game's id, and the analytics
        // events must follow the tap order.
        Game.Do("tap ClickCream", "tap ClickPath", "tap ClickFish", "tap ClickSuShi");
        foreach (string id in new[] { "colorcream", "pathpursuit2", "runningfish", "sushimaster" })
        {
            Assert.True(Game.Logged("OpenURL https://play.google.com/store/apps/details?id=com.examplestudio." + id));
        }
        Assert.Equal(new[] { "event Click_Cream", "event Click_Path", "event Click_Fish", "event Click_SuShi" }, Umeng.Analytics.Calls.Where(c => c.StartsWith("event Click_")));

        // Clearing isGooglePlay makes the same button open a different store link.
        Game.Find<ui_OurGame>("OurGamePage").isGooglePlay = false;
        Game.Do("tap ClickCream");
        Assert.True(Game.Logged("OpenURL https://www.taptap.com/app/140702"));
        Game.Do("tap OurGamePage/ReturnBtn");
        Assert.Equal("ZhuJieMian_SheZhi1", Game.Find<Animator>("OurGamePage").CurrentState);
    }

    [Fact]
    public void J18_EscapeTwiceWithinASecondQuits()
    {
        Game.Start();
        // A second Escape 0.5 s after the first quits the game.
        Game.Do("key Escape", "wait 0.5");
        Assert.False(EngineHost.Quit);
        Game.Do("key Escape");
        Assert.True(EngineHost.Quit);

        Game.Start();
        // A gap of exactly 1 s does not quit, so the two presses must be less than a second apart.
        Game.Do("key Escape", "wait 1", "key Escape");
        Assert.False(EngineHost.Quit);
    }

    [Fact]
    public void J19_DebugKeysLogTheirLines()
    {
        Game.Start();
        HandleSystemCommonEvent debug = Game.Find<HandleSystemCommonEvent>("GameSystem");
        Game.Do("key Alpha2");
        Assert.True(Game.Logged("LotteryCount:2"));
        Game.Do("key Alpha3");
        // Alpha3 splits exactly 100 between the two counters and logs both of them.
        Assert.Equal(100, debug.m_LittleYellowChickenCount + debug.m_ColorEggCount);
        Assert.True(Game.Logged("Count=" + debug.m_LittleYellowChickenCount + " coloregg:" + debug.m_ColorEggCount));
        Game.Do("key Alpha5");
        // Alpha5 ends the log with a single-digit egg id from 1 to 9.
        Assert.Matches("ok.egg id:[1-9]$", EngineHost.Lines.Last());
        Game.Do("key F1");
        Assert.True(Game.Logged(" > id:2 Score:0  Current蛋的位置:"));
        Game.Do("key F2");
        int eggs = PlayerAccountDB.GetDifficultyInfo().ShowEggCount;
        // F2 logs the egg count and also rebuilds the egg box with that many eggs.
        Assert.True(Game.Logged(" > id:3 Egg Count:" + eggs));
        Assert.Equal(eggs, Game.Find<UI_EggBoxPos>("EggBox1").m_EggGOList.Count);
        Game.Do("key F3");
        Assert.True(Game.Logged(" > id:4 ShowEggPositionList:"));
        Game.Do("key F4");
        Assert.True(Game.Logged("DashBoardEggCount:"));
        // F5 to F7 together log and store egg 9 in the won egg list.
        Game.Do("key F5", "key F6", "key F7");
        Assert.True(Game.Logged("9,"));
        Assert.Contains(9, PlayerWinningEggDAO.Instance.GetWinningEgg());
        // Alpha1 clears the won eggs and resets the key give count to 0.
        Game.Do("key Alpha1");
        Assert.True(Game.Logged("clear ok"));
        Assert.Empty(PlayerWinningEggDAO.Instance.GetWinningEgg());
        Assert.Equal(0, PlayerFightInfoDAO.Instance.Get_KeyGiveCount());
        Assert.Empty(EngineHost.Exceptions);
    }
}
