// Test helpers: start the example's scenes on the stand-in engine with fresh (or kept) saves and
// the game's static state as a new process has it, then drive them with the example's commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// These helpers reset static game state that would otherwise carry over between tests, which is
/// also why tests run one at a time.
/// </summary>
public static class Game
{
    /// <summary>A new process: empty saves unless keepSaves, seeded Random, the scene loaded and one frame run.</summary>
    public static void Start(string scene = "MainScene", bool keepSaves = false, SystemLanguage language = SystemLanguage.English, int seed = 1)
    {
        EngineHost.Reset();
        if (!keepSaves) EngineHost.PlayerPrefsPath = null;
        EngineHost.SetSystemLanguage(language);
        EngineHost.SetScreenSize(1080, 1920);
        // A fixed seed makes lottery and dial draws repeat from run to run.
        UnityEngine.Random.InitState(seed);
        // New singletons and account values stand in for a fresh process, because statics survive
        // between tests.
        SystemCommonEvent.Instance = new SystemCommonEvent();
        MapManager.Instance = new MapManager();
        PlayerAccountDB.SetCurrentAutoID(1);
        PlayerAccountDB.SetCurrentTotalScore(0);
        PlayerAccountDB.SetLotteryCount(0);
        PlayerAccountDB.ClearCurrentSpawnEggGO();
        PlayerAccountDB.Set_LookADCurrentSeconds(120);
        // Ads report Finished unless a test sets another result.
        Advertisement.NextResult = ShowResult.Finished;
        Advertisement.Calls.Clear();
        Social.Calls.Clear();
        Social.Scores.Clear();
        cn.sharesdk.unity3d.ShareSDK.Calls.Clear();
        Umeng.Analytics.Calls.Clear();
        Umeng.GA.Calls.Clear();
        Scenes.Register();
        EngineHost.LoadScene(scene);
        // Runs one frame so that Awake and Start have run before any asserts.
        Do("wait 0");
    }

    /// <summary>Runs example commands: "tap GoBtn", "wait 3", "key F1", "drag EggBg/Drag -100".</summary>
    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
    }

    /// <summary>
    /// GameObject.Find returns null for missing or inactive objects, so Shown is false for hidden
    /// ones.
    /// </summary>
    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Find<Text>(name).text; }
    public static bool Shown(string name) { return GameObject.Find(name) != null; }
    public static bool Logged(string part) { return EngineHost.Lines.Any(l => l.Contains(part)); }

    /// <summary>Start page → a run: tap StartImage, wait for GO, tap GO (the pointer starts).</summary>
    public static GameController StartRun()
    {
        Do("tap StartImage", "wait 3", "tap GoBtn");
        return GameController.Instence;
    }

    /// <summary>The angle the pointer points at (its z less 180, as Euler(180, 0, z) reads back).</summary>
    public static float PointerAngle()
    {
        // z 0 reads as 180 and z 270 as 90, since (270 + 180) % 360 = 90.
        return (GameController.Instence.ZhiZhenObj.localEulerAngles.z + 180f) % 360f;
    }

    /// <summary>Steps 60 fps frames (10 s at most) until the pointer's angle satisfies done.</summary>
    public static void StepUntil(Func<float, bool> done)
    {
        // 600 steps of 1/60 s make 10 s. If the condition is never met, the loop just stops and
        // the next tap may miss.
        for (int i = 0; i < 600 && !done(PointerAngle()); i++) EngineHost.Step(1f / 60f);
    }

    /// <summary>Steps frames until the pointer points within a degree of the slot, then taps GO.</summary>
    public static void HitSlot(int slot)
    {
        float angle = GameController.Instence.Egglst[slot].transform.localEulerAngles.z;
        StepUntil(a => Mathf.Abs(a - angle) <= 1f);
        Do("tap GoBtn");
    }

    /// <summary>Taps GO while the pointer points at the first shown egg.</summary>
    public static void HitEgg()
    {
        // EggPositionLst[0] is the dial slot of the first shown egg.
        HitSlot(GameController.Instence.EggPositionLst[0]);
    }
}
