// The host's part of the scenes: what the Unity editor's scene files and inspector held, built in
// code on the stand-in engine — objects and wiring only, blank art named for what it shows.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes and two prefabs in code, assigning every component reference directly;
/// Register must run first, since EngineHost.LoadScene and GetPrefab look scenes and prefabs up by
/// name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene builders only run when their scene loads, but each prefab is built right here and
    /// keyed by its root's name, so "FlyCoin" exists before BuildMainScene asks for it.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("StartScene", BuildStartScene);
        EngineHost.RegisterScene("MainScene", BuildMainScene);
        EngineHost.RegisterPrefab(BuildEggPrefab);
        EngineHost.RegisterPrefab(BuildCoinPrefab);
    }

    /// <summary>
    /// Every object gets a RectTransform and keeps its local values when parented; a null parent
    /// leaves it a root, and active false also keeps children added later out of the hierarchy
    /// until it is shown.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A languageID of 0 or less adds no UIText_Language, so ScoreText and similar labels get none;
    /// a positive ID, such as 18 on the start text, attaches one.
    /// </summary>
    static Text Label(string name, Transform parent, int languageID = 0)
    {
        Text text = Obj(name, parent).AddComponent<Text>();
        if (languageID > 0) text.gameObject.AddComponent<UIText_Language>().LanguageID = languageID;
        return text;
    }

    /// <summary>
    /// Each call makes a new Sprite from the name, so images naming the same art hold separate
    /// Sprite objects.
    /// </summary>
    static Image Img(string name, Transform parent, string sprite, bool active = true)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = new Sprite(sprite);
        return image;
    }

    static Button Btn(string name, Transform parent, UnityAction call)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(call);
        return button;
    }

    /// <summary>A Button whose click ButtonClick_UICommon turns into the given event.</summary>
    static void CommonBtn(GameObject go, ButtonClick_UICommon.EnumButtonClick send)
    {
        go.AddComponent<Button>();
        // Unlike Btn, no listener is added; what a click does is left to ButtonClick_UICommon and
        // m_SendEvent.
        go.AddComponent<ButtonClick_UICommon>().m_SendEvent = send;
    }

    static Animator Anim(string name, Transform parent, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Animator>();
    }

    static AudioSource Audio(GameObject go, float volume)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.volume = volume;
        return source;
    }

    /// <summary>
    /// Clips keep the order of the names, so each clip's index is its position in the call.
    /// </summary>
    static AudioClip[] Clips(params string[] names)
    {
        return System.Array.ConvertAll(names, n => new AudioClip(n));
    }

    /// <summary>
    /// make runs for 0 to count-1 in order, so objects it builds are created and parented in index
    /// order, as Stage1 to Stage3 below.
    /// </summary>
    static T[] Many<T>(int count, System.Func<int, T> make)
    {
        T[] items = new T[count];
        for (int i = 0; i < count; i++) items[i] = make(i);
        return items;
    }

    /// <summary>
    /// Only a LoadMainScene pointed at "MainScene" and a root StartGame button that raises its
    /// event through ButtonClick_UICommon.
    /// </summary>
    static void BuildStartScene()
    {
        new GameObject("LoadMainScene").AddComponent<LoadMainScene>().id = "MainScene";
        CommonBtn(Obj("StartGame", null), ButtonClick_UICommon.EnumButtonClick.StartGame);
    }

    static GameObject BuildEggPrefab()
    {
        GameObject egg = Obj("Egg", null);
        UI_EggHatchingAnimationList list = egg.AddComponent<UI_EggHatchingAnimationList>();
        // Only Stage1 starts active (i == 0); the Transforms fill m_Anim_1 to m_Anim_3 in order,
        // and each stage's SpriteRenderer lands at the same index of m_EggRendererArr.
        Transform[] stages = Many(3, i => Obj("Stage" + (i + 1), egg.transform, i == 0).transform);
        list.m_Anim_1 = stages[0];
        list.m_Anim_2 = stages[1];
        list.m_Anim_3 = stages[2];
        list.m_EggRendererArr = System.Array.ConvertAll(stages, s => s.gameObject.AddComponent<SpriteRenderer>());
        return egg;
    }

    static GameObject BuildCoinPrefab()
    {
        GameObject coin = Obj("FlyCoin", null);
        coin.AddComponent<UI_CoinAndSpecailMoveTo>().m_animator = coin.AddComponent<Animator>();
        coin.AddComponent<Image>().sprite = new Sprite("Coin");
        return coin;
    }

    /// <summary>
    /// Builds everything under one root Canvas in sections that reuse earlier objects (startPage,
    /// the AudioSources, fightCoin, page, control), so the sections must keep this order; no Awake
    /// runs until the builder returns.
    /// </summary>
    static void BuildMainScene()
    {
        Transform canvas = Obj("Canvas", null).transform;

        // 游戏系统
        GameObject system = Obj("GameSystem", canvas);
        system.AddComponent<LoadGameConfigDB>();
        system.AddComponent<HandleSystemCommonEvent>();
        system.AddComponent<UmengAnalytics>();
        // Demo, FyberUIManger and GooglePlayTest set their static instance in Awake, so other
        // scripts can reach them only after the scene has finished loading.
        system.AddComponent<FyberUIManger>();
        system.AddComponent<GooglePlayTest>();
        system.AddComponent<Demo>();
        system.AddComponent<QuitGame>();
        GameObject voiceGO = Obj("VoiceContorller", canvas);
        AudioSource clipAudio = Audio(voiceGO, 0.5f);
        // Click is index 0 and CoinTick index 8; removing Unused at index 2 would shift every
        // later index.
        voiceGO.AddComponent<VoiceContorller>().ClipLst = Clips("Click", "LotteryScroll", "Unused", "HitEgg", "Hatch", "GameOver", "Lose", "ChickCall", "CoinTick");
        GameObject chickGO = Obj("ChichenFigthCilp", canvas);
        AudioSource clip1Audio = Audio(chickGO, 0.7f);
        chickGO.AddComponent<ChichenFigthCilp>().ClipLst = Clips("ChickHatch", "LevelUp");
        // Music plays at 0.15, under the 0.5 voice and 0.7 chick sources; this one AudioSource is
        // both the start page's m_BgAudio and GameController's BgMusicAudio.
        AudioSource bgAudio = Audio(Obj("BgMusic", canvas), 0.15f);
        bgAudio.clip = new AudioClip("BgMusic");

        // 开始页面
        GameObject startPage = Obj("StartMainPage", canvas);
        startPage.AddComponent<Animator>();
        UI_StartPage page = startPage.AddComponent<UI_StartPage>();
        page.PathUrl = "https://www.taptap.com/app/140693";
        page.ShuSiUrl = "https://www.taptap.com/app/130231";
        // Sprite order is logo CH, logo EN, start up, start down; LogoImage and StartGameImage
        // begin on Sprites named like entries 0 and 2 but made separately.
        page.StartSpriteLst = new[] { new Sprite("Logo_CH"), new Sprite("Logo_EN"), new Sprite("StartBtn_Up"), new Sprite("StartBtn_Down") };
        page.LogoImage = Img("Logo", startPage.transform, "Logo_CH");
        page.StartGameImage = Img("StartImage", startPage.transform, "StartBtn_Up");
        page.StartGameImage.gameObject.AddComponent<StartGameEvent>();
        page.StartGameImage.gameObject.AddComponent<Button>().onClick.AddListener(page.StartProductionBtn);
        page.StartGameText = Label("StartText", page.StartGameImage.transform, 18);
        page.ChichenAnimator = Anim("Chick", startPage.transform);
        page.ChouquGuangGaoBg = Obj("ChouquGuangGaoBg", startPage.transform, false);
        // The tutorial animator hangs off the canvas, not the start page; FirstZheZhaoList holds
        // its children ZheZhao0 to ZheZhao5 in order.
        page.FirstStartGame_Animator = Anim("Tutorial", canvas);
        page.FirstZheZhaoList = Many(6, i => Obj("ZheZhao" + i, page.FirstStartGame_Animator.transform));
        page.m_BgAudio = bgAudio;
        page.m_ClipAudio = clipAudio;
        page.m_Clip1Audio = clip1Audio;
        Btn("SetBtn", startPage.transform, page.SetBtn);
        Btn("OurGameBtn", startPage.transform, page.OurGameBtn);
        Btn("AbstractEggBtn", startPage.transform, page.AbstractEggBtn);

        // 设置页面
        page.SetPage = Anim("SettingsPage", canvas);
        Transform settings = page.SetPage.transform;
        Label("SettingsTitle", settings, 1);
        Label("MusicText", settings, 2);
        Label("SoundText", settings, 3);
        // By index: 0 MusicOn, 1 MusicOff, 2 LogoText_CH, 3 LogoText_EN, 4 DeveloperInfo, 5
        // SoundOn, 6 SoundOff; only 0, 2 and 5 start active, and index 4 holds the developer text
        // and CloseCreat.
        page.SetMainLst = new[]
        {
            Obj("MusicOn", settings), Obj("MusicOff", settings, false), Obj("LogoText_CH", settings), Obj("LogoText_EN", settings, false),
            Obj("DeveloperInfo", settings, false), Obj("SoundOn", settings), Obj("SoundOff", settings, false)
        };
        Label("DeveloperText", page.SetMainLst[4].transform, 19);
        Btn("CloseCreat", page.SetMainLst[4].transform, page.CloseCreat);
        Btn("OpenVoiceBtn", settings, page.OpenVoiceBtn);
        Btn("OpenCilpBtn", settings, page.OpenCilpBtn);
        Btn("LookProductorBtn", settings, page.LookProductorBtn);
        Btn("LoadPath", settings, page.LoadPath);
        Btn("LoadShuSi", settings, page.LoadShuSi);
        Btn("OpenSelfGame", settings, page.OpenSelfGame);
        Btn("ReturnBtn", settings, page.ReturnBtn);
        ChangeLanguage language = Obj("ClickChangeBtn", settings).AddComponent<ChangeLanguage>();
        language.m_luanImage = language.gameObject.AddComponent<Image>();
        // The Button sits on ChangeLanguage's own object and calls its ClickChangeBtn; m_luanImage
        // gets no sprite here, only the two flag sprites en_Sp and ch_Sp.
        language.gameObject.AddComponent<Button>().onClick.AddListener(language.ClickChangeBtn);
        language.en_Sp = new Sprite("Flag_EN");
        language.ch_Sp = new Sprite("Flag_CH");

        // 同游页面
        page.OurGamePage = Anim("OurGamePage", canvas);
        Transform ourGames = page.OurGamePage.transform;
        ui_OurGame ourGame = ourGames.gameObject.AddComponent<ui_OurGame>();
        // Calls the start page's ShowRankList, not a ui_OurGame method; both rank-list objects
        // start active.
        ourGame.m_PaiHangBnagHave = Btn("ShowRankList", ourGames, page.ShowRankList).gameObject;
        ourGame.m_PaiHangBnagNot = Obj("NoRankList", ourGames);
        Btn("ClickCream", ourGames, ourGame.ClickCream);
        Btn("ClickPath", ourGames, ourGame.ClickPath);
        Btn("ClickFish", ourGames, ourGame.ClickFish);
        Btn("ClickSuShi", ourGames, ourGame.ClickSuShi);
        Btn("ReturnBtn", ourGames, page.ReturnBtn);

        // 游戏界面
        UI_Game game = Obj("GameUI", canvas).AddComponent<UI_Game>();
        Transform gameUI = game.transform;
        game.ScoreText = Label("ScoreText", gameUI);
        game.EggCountText = Label("EggCountText", gameUI);
        game.TemperatureText = Label("TemperatureText", gameUI);
        game.ZhiShiAnimator = Anim("ZhiShiDeng", gameUI);
        game.MenuAnimator = Anim("Menu", gameUI);
        game.StartMainPage = startPage;
        // Shared: it holds AllCoinText and the CoinIcon used as GameController's AllCoinTrans, and
        // the game-over UI gets the whole object as FightPanelAllCoinObj.
        GameObject fightCoin = Obj("FightPanelCoin", gameUI);
        game.AllCoinText = Label("AllCoinText", fightCoin.transform);

        // 表盘
        GameController control = Obj("GameController", canvas).AddComponent<GameController>();
        Transform dial = Obj("Dial", canvas).transform;
        // Starts hidden; the same object is GameController's GoBtn and UI_Game's M_StartBtn.
        GameObject goBtn = Img("GoBtn", dial, "GoBtn", false).gameObject;
        goBtn.AddComponent<GoBtnEvent>();
        control.GoBtn = goBtn.AddComponent<Button>();
        game.M_StartBtn = goBtn;
        control.ZhiZhenImage = Img("ZhiZhen", dial, "Pointer1");
        control.ZhiZhenObj = control.ZhiZhenImage.transform;
        control.ZhiZhenObj.localEulerAngles = new Vector3(180, 0, 90);
        control.ZhiZhenObj.gameObject.AddComponent<ZhiZhenMove>();
        BoxCollider pointer = control.ZhiZhenObj.gameObject.AddComponent<BoxCollider>();
        pointer.isTrigger = true;
        pointer.center = new Vector3(-110, 0, 0);
        // Center -110 with size 220 spans x from -220 to 0, so the trigger reaches 220 units out
        // along negative x.
        pointer.size = new Vector3(220, 4, 4);
        Transform ring = Obj("EggRing", dial).transform;
        ring.localEulerAngles = new Vector3(180, 0, 0);
        control.Egglst = Many(21, i =>
        {
            GameEggRole role = Img("Egg" + i, ring, "EggSlot", false).gameObject.AddComponent<GameEggRole>();
            role.EggId = i;
            role.gameObject.AddComponent<Animator>();
            // boxId -1 adds no BoxCollderSet, so egg colliders, tagged Untagged, carry no BoxId;
            // each spans x -214 to -186.
            Box(role.gameObject, "Untagged", -1, -200, new Vector3(28, 40, 28));
            return role;
        });
        ring.gameObject.AddComponent<SetRaotionZ>().Egglst = System.Array.ConvertAll(control.Egglst, e => e.transform);
        // PrefactBox i is a child of egg i with BoxId i, so it moves with that egg; it spans x
        // -160 to -140.
        control.PrefactBoxLst = Many(21, i => Box(Obj("PrefactBox", control.Egglst[i].transform), "PrefactBox", i, -150, new Vector3(20, 6, 20)));
        for (int i = 0; i < 21; i++)
        {
            GameObject lose = Obj("LoseBox" + i, ring);
            // Steps of 360/44 (about 8.18°): i 0 to 9 take steps 1 to 10 and i 10 to 20 take steps
            // 12 to 22, so step 11 (90°) is skipped; i = 9 gives 81.8°, i = 10 gives 98.2°, i = 20
            // gives 180°.
            lose.transform.localEulerAngles = new Vector3(0, 0, 360f / 44f * (i < 10 ? i + 1 : i + 2));
            // LoseBox i carries BoxId i and spans x -322.5 to -277.5.
            Box(lose, "LoseBox", i, -300, new Vector3(45, 45, 45));
        }
        control.PrefactBg = Obj("PrefactBg", ring, false);
        control.PrefactBg.AddComponent<Animator>();
        // Order: EggPointer1, EggPointer2, EggLose, Pointer1, Pointer2; the pointer image starts
        // on its own Sprite named Pointer1.
        control.SpriteLst = new[] { new Sprite("EggPointer1"), new Sprite("EggPointer2"), new Sprite("EggLose"), new Sprite("Pointer1"), new Sprite("Pointer2") };
        control.TopEggShowAnimator = Anim("TopEggShow", canvas);
        control.Jiayou_Animator = Anim("JiaYouJi", canvas);
        control.DoubleScoreAnimator = Anim("DoubleScore", canvas);
        control.TiShi_Animator = Anim("TiShi", canvas);
        control.BgMusicAudio = bgAudio;
        // Null unless the coin prefab was registered first, as Register does.
        control.AddCoinPrefab = EngineHost.GetPrefab("FlyCoin");
        control.FlyCoinPrasent = Obj("FlyCoinParent", canvas).transform;
        control.AllCoinTrans = Img("CoinIcon", fightCoin.transform, "Coin").transform;

        // 孵化箱
        UI_EggHatchingAnimationManagement hatching = Obj("EggBoxes", control.TopEggShowAnimator.transform).AddComponent<UI_EggHatchingAnimationManagement>();
        // EggBoxes sits under the TopEggShow animator, so it hides with it; each of the two boxes
        // starts on Box_8, the same art as m_BoxBgImg_1, and holds nine items with m_OrderInLayer
        // 0 to 8.
        hatching.m_EggBoxList = new List<UI_EggBoxPos>(Many(2, b =>
        {
            UI_EggBoxPos box = Obj("EggBox" + (b + 1), hatching.transform).AddComponent<UI_EggBoxPos>();
            box.m_BoxBg = Img("BoxBg", box.transform, "Box_8");
            box.m_BoxBgImg_1 = new Sprite("Box_8");
            box.m_BoxBgImg_2 = new Sprite("Box_9");
            for (int i = 0; i < 9; i++) Obj("EggPos" + i, box.transform).AddComponent<UI_EggHatchingAnimationItem>().m_OrderInLayer = i;
            return box;
        }));

        // 结束页面
        UI_GameOve over = Obj("GameOverUI", canvas).AddComponent<UI_GameOve>();
        // The panel starts hidden while UI_GameOve sits on its own object; children created active
        // below stay out of the hierarchy until the panel is shown.
        control.GameOverPanel = Obj("GameOverPanel", canvas, false);
        Transform panel = control.GameOverPanel.transform;
        control.GameWin = Img("GameWin", panel, "Win").gameObject;
        control.LoseGame = Img("LoseGame", panel, "Lose").gameObject;
        over.m_CurrentScoreText = Label("CurrentScoreText", panel);
        over.BestScoreText = Label("BestScoreText", panel);
        over.AllCoinText = Label("GameOverCoinText", panel);
        over.NewScore = Img("NewScore", panel, "NewRecord", false).gameObject;
        over.ShowResultLst = Many(2, i => Obj("ShowResult" + i, panel).transform);
        over.NewPictureImg = Img("NewPicture", panel, "NewCard", false);
        over.NewPicture = over.NewPictureImg.transform;
        over.NewGo = Obj("NewGo", panel, false).transform;
        // Calls the same page.AbstractEggBtn as the start page's button.
        over.ChaKanDanJi = Btn("AbstractEggBtn", panel, page.AbstractEggBtn).transform;
        over.ContinueObj = Btn("ContinueBtn", panel, over.ContinueBtn).gameObject;
        over.ContinueAd = Img("ContinueAd", over.ContinueObj.transform, "AdMarker").gameObject;
        over.LookAdAddCoinObj = Btn("ClickAddCoinAd", panel, over.ClickAddCoinAd).gameObject;
        over.ShareScoreObj = Btn("ClickShareScore", panel, over.ClickShareScore).gameObject;
        over.FightPanelAllCoinObj = fightCoin;
        Btn("TryAgain", panel, over.TryAgain);
        Btn("MenuBtnClick", panel, game.MenuBtnClick);

        // 抽奖与图鉴页面
        page.AbstractPage = Obj("AbstractPage", canvas, false);
        Transform abstractPage = page.AbstractPage.transform;
        page.ReturnTran = Btn("ReturnBtn", abstractPage, page.ReturnBtn).transform;
        page.ReturnBgObj = Obj("ReturnBg", abstractPage, false);
        Transform eggBg = Obj("EggBg", abstractPage).transform;
        ChouJiangDrag drag = Obj("Drag", eggBg).AddComponent<ChouJiangDrag>();
        // EggBgDragToMove is Drag's own parent, EggBg, which holds all twenty cards.
        drag.EggBgDragToMove = eggBg;
        // Card i and card back i share index 0 to 9; the card sprite is named Egg{i}_Card.
        control.EggCardList = Many(10, i => Img("EggCard" + i, eggBg, "Egg" + i + "_Card").gameObject);
        control.EggCardBgList = Many(10, i => Img("EggCardBg" + i, eggBg, "CardBack").gameObject);

        UI_EggLotteryManage lottery = Obj("EggLottery", abstractPage).AddComponent<UI_EggLotteryManage>();
        Transform lotteryTr = lottery.transform;
        lottery.m_Animator = lottery.gameObject.AddComponent<Animator>();
        lottery.m_BtnLottery = Obj("On_LotteryClick", lotteryTr).AddComponent<Button>();
        lottery.m_TxtDefautLotteryCount = Label("LotteryCount", lotteryTr);
        lottery.m_Text_Chou5CiSongYiCi = Label("Countdown", lotteryTr);
        lottery.m_CurrentNewEgg = Img("CurrentNewEgg", lotteryTr, "Empty");
        lottery.m_Egg1 = new Sprite("Egg1_Icon");
        lottery.m_Image_State = Img("AdNeeded", lotteryTr, "WatchAd", false).transform;
        // The AdNeeded image starts hidden and, while shown, sends the AD event through
        // ButtonClick_UICommon.
        CommonBtn(lottery.m_Image_State.gameObject, ButtonClick_UICommon.EnumButtonClick.AD);
        for (int i = 1; i <= 10; i++)
        {
            // IDs run from 1, sprites from 0: i = 1 gives m_EggID 1, Egg0_Icon and score text "1";
            // i = 10 gives Egg9_Icon.
            UI_WinEggState win = Img("WinEgg" + i, lotteryTr, "Egg" + (i - 1) + "_Icon").gameObject.AddComponent<UI_WinEggState>();
            win.m_EggID = i;
            win.m_ColorDefault = Color.gray;
            win.m_ColorLight = Color.white;
            win.m_ScoreGO = Label("Score", win.transform).gameObject;
            win.m_ScoreGO.GetComponent<Text>().text = i.ToString();
        }
        Obj("ShowEggState", lotteryTr).AddComponent<UI_ShowEggState>().m_EggManage = lottery;
        OpenTimeLBO overlay = Obj("OpenTimeLBO", abstractPage).AddComponent<OpenTimeLBO>();
        overlay.m_TimeLineObj = Img("TimeLineOverlay", overlay.transform, "LotteryOverlay", false).gameObject;
        lottery.m_PlayableDirector = Obj("LotteryTimeline", lotteryTr).AddComponent<PlayableDirector>();
        // An 8 s timeline: EventID 1 at 6.5 s and EventID 2 at 7.5 s.
        lottery.m_PlayableDirector.playableAsset = Timeline(8, 6.5, 1, 7.5, 2);

        // 角色商店
        Panel_Shop_RoleWindow shop = Obj("Panel_Shop_RoleWindow", abstractPage).AddComponent<Panel_Shop_RoleWindow>();
        Transform shopTr = shop.transform;
        Obj("Drag", shopTr);
        shop.CoinText = Label("ShopCoinText", shopTr);
        shop.ArlHave = Obj("AlreadyHave", shopTr);
        shop.AlrHaveText = Label("AlrHaveText", shop.ArlHave.transform);
        shop.CoinLock = Obj("CoinLock", shopTr);
        shop.CoinUnlockText = Label("CoinUnlockText", shop.CoinLock.transform);
        Btn("ClickCoinBug", shop.CoinLock.transform, shop.ClickCoinBug);
        shop.LevelLock = Obj("LevelLock", shopTr);
        shop.LevelUnlockText = Label("LevelUnlockText", shop.LevelLock.transform);
        Btn("On_ClickLevel", shop.LevelLock.transform, shop.On_ClickLevel);
        shop.NotCanBug = Img("NotCanBug", shopTr, "Grey").gameObject;
        Btn("OnDown_BtnBuy", shopTr, shop.OnDown_BtnBuy);
        // RoleID and icon name run 1 to 10; m_Icon is the Image Img just made, and the first
        // item's Transform becomes m_BtnDefaultBig.
        shop.m_RoleItemList = new List<Panel_Shop_RoleItem>(Many(10, i =>
        {
            Panel_Shop_RoleItem item = Obj("Role" + (i + 1), shopTr).AddComponent<Panel_Shop_RoleItem>();
            item.RoleID = i + 1;
            item.m_Icon = Img("Icon", item.transform, "Role" + (i + 1)).GetComponent<Image>();
            item.ScoreBg = Obj("ScoreBg", item.transform);
            item.ScoreText = Label("ScoreText", item.ScoreBg.transform);
            return item;
        }));
        shop.m_BtnDefaultBig = shop.m_RoleItemList[0].transform;
        PlayableDirectorBO directors = Obj("PlayableDirectorBO", shopTr).AddComponent<PlayableDirectorBO>();
        directors.Log = Label("Log", directors.transform);
        for (int i = 1; i < 10; i++)
        {
            // Each neighbour pair gives two IDs by joining digits: i = 1 gives 12 and 21, i = 9
            // gives 910 and 109, so AnimList gets 18 directors.
            foreach (string id in new[] { i + "" + (i + 1), (i + 1) + "" + i })
            {
                PlayableDirector director = Obj("Shop" + id, directors.transform).AddComponent<PlayableDirector>();
                // Each lasts 0.5 s with no clips, since no (start, EventID) pairs are passed.
                director.playableAsset = Timeline(0.5);
                directors.AnimList.Add(new AnimPlayableInfo { ID = int.Parse(id), Cur_PlayableDirector = director });
            }
        }
    }

    /// <summary>A collider of the dial on layer TargetEgg, at x along the slot's ray.</summary>
    static BoxCollider Box(GameObject go, string tag, int boxId, float x, Vector3 size)
    {
        go.tag = tag;
        go.layer = LayerMask.NameToLayer("TargetEgg");
        if (boxId >= 0) go.AddComponent<BoxCollderSet>().BoxId = boxId;
        BoxCollider box = go.AddComponent<BoxCollider>();
        // Only x is set, so the box lies on the object's own x axis, x units from its pivot.
        box.center = new Vector3(x, 0, 0);
        box.size = size;
        return box;
    }

    /// <summary>A timeline of the given length with AnimEnd_PlayableAsset clips given as (start, EventID) pairs.</summary>
    static TimelineAsset Timeline(double duration, params double[] clips)
    {
        TimelineAsset timeline = new TimelineAsset { duration = duration };
        // Values are read in pairs; an odd last value is dropped, so Timeline(8, 6.5, 1, 7.5, 2)
        // makes two clips and Timeline(0.5) none; EventID is truncated to int.
        for (int i = 0; i + 1 < clips.Length; i += 2)
        {
            AnimEnd_PlayableAsset clip = new AnimEnd_PlayableAsset { EventID = (int)clips[i + 1] };
            timeline.clips.Add(new TimelineClip { start = clips[i], asset = clip });
        }
        return timeline;
    }
}
