// Stand-in for ShareSDK (cn.sharesdk.unity3d): nothing is shared; each share is printed ("[Share] ...")
// and its content kept in ShareSDK.Calls.
using System;
using System.Collections.Generic;

namespace cn.sharesdk.unity3d
{
    public class ShareContent
    {
        public string Title;
        public string Text;

        public void SetTitle(string title) { Title = title; }
        public void SetText(string text) { Text = text; }
    }

    public static class ShareSDK
    {
        public static List<ShareContent> Calls = new List<ShareContent>();

        public static void ShareContent(ShareContent content)
        {
            Calls.Add(content);
            Console.WriteLine("[Share] " + content.Title + ": " + content.Text);
        }
    }
}
