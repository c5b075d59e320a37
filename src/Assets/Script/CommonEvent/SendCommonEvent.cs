/*
 * Thin sender that forwards each call to the matching UnityEvent on the shared SystemCommonEvent
 * instance, so callers never touch the event objects directly.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SendCommonEvent
{
    /// <summary>
    /// Created once when the type is first used; every call goes through this instance.
    /// </summary>
    public static SendCommonEvent Instance = new SendCommonEvent();
    public SendCommonEvent()
    {

    }

    public void SendEvent_GameLog(string log)
    {
        SystemCommonEventParameterInfo info = new SystemCommonEventParameterInfo();
        SystemCommonEvent.Instance.UEvent_GameLog.Invoke(info);
    }

    /// <summary>
    /// Listeners run synchronously inside Invoke, in the order they were added.
    /// </summary>
    public void SendEvent_GameFight(EventFightInfo info)
    {
        SystemCommonEvent.Instance.GameFightUnityEvent.Invoke(info);
    }
    public void SendEvent_AD(ShowResult show)
    {
        SystemCommonEvent.Instance.GameUnityADEvent.Invoke(show);
    }

    public void Send_UpdateUILanguageEvent(OpenCloseSettign cmd)
    {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.Invoke(cmd);
    }


}
