/*
 * Sets the static Instence on Awake; SharSdkButtonOnclick packs the given title and text into a
 * ShareContent and passes it to ShareSDK.ShareContent.
 */
using UnityEngine;
using cn.sharesdk.unity3d;

/// <summary>
/// ShareSDK 分享
/// </summary>
public class Demo : MonoBehaviour
{
    public static Demo Instence = null;

    void Awake()
    {
        Instence = this;
    }

    public void SharSdkButtonOnclick(string text, string title)
    {
        ShareContent content = new ShareContent();
        content.SetTitle(title);
        content.SetText(text);
        ShareSDK.ShareContent(content);
    }
}
