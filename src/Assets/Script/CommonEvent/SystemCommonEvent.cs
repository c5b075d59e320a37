/*
 * Event hub holding one static instance with one UnityEvent per channel: game log, fight commands,
 * egg lottery, ad results and UI language updates. Senders invoke these fields and listeners
 * subscribe to them. Each channel is a concrete non-generic UnityEvent subclass marked
 * Serializable so Unity can serialize it. The payload classes give defaults, so a newly created
 * message already has a command, an animation ID and empty collections.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.Advertisements;

public class SystemCommonEvent
{
    /// <summary>
    /// Static and created at type load, so listeners stay attached for the whole app run unless
    /// they remove themselves.
    /// </summary>
    public static SystemCommonEvent Instance = new SystemCommonEvent();
    public GameLog UEvent_GameLog=new GameLog();
    public GameFightEvent GameFightUnityEvent = new GameFightEvent();
    public GameEggLottery GameEggLotteryEvent = new GameEggLottery();
    public GameAD GameUnityADEvent = new GameAD();
    public UpdateUILanguage UpdateUILanguageEvent = new UpdateUILanguage();
    public SystemCommonEvent()
    {

    }

}

[System.Serializable]
public class GameLog : UnityEvent<SystemCommonEventParameterInfo> { }

[System.Serializable]
public class UpdateUILanguage : UnityEvent<OpenCloseSettign> { }
[System.Serializable]
public class GameFightEvent : UnityEvent<EventFightInfo> { }

[System.Serializable]
public class GameEggLottery : UnityEvent<int> { }
[System.Serializable]
public class GameAD : UnityEvent<ShowResult> { }

/// <summary>
/// CMD starts at 0 when the sender does not set it.
/// </summary>
public class SystemCommonEventParameterInfo
{
    public SystemCommonEventParameterInfo()
    {

    }
    public int CMD { get; set; }
}

/// <summary>
/// Fight command payload. By default it asks for animation 1 and carries empty lists and new
/// objects rather than nulls. A sender can still overwrite CurrentInfo with null.
/// </summary>
public class EventFightInfo
{
    public EnumFightCMD CMD = EnumFightCMD.PlayEggAnimation;
    public int EggAnimationID = 1;
    public List<EggInfo> ShowEggList = new List<EggInfo>();
    public DifficultyDataTableInfo CurrentInfo = new DifficultyDataTableInfo();

    public EggInfo SendEggInfo = new EggInfo();

    /// <summary>
    /// Left at 0 unless the sender sets it.
    /// </summary>
    public int EggID;

}
