// The host: loads StartScene, then turns typed commands into taps, drags, keys and time.
//   tap NAME | drag NAME DX | key KEYCODE | wait SECONDS | look NAME      (NAME may be a path "A/B")
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Scenes.Register must come before LoadScene, and Run(0f) gives the scene one frame before the
    /// first command is read; "--seed 37" makes Random repeat its choices between runs.
    /// </summary>
    public static void Main(string[] args)
    {
        int seed = Array.IndexOf(args, "--seed");
        if (seed >= 0) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
        EngineHost.PlayerPrefsPath = "playerprefs.json";
        Scenes.Register();
        EngineHost.LoadScene("StartScene");
        EngineHost.Run(0f);
        string line;
        while (!EngineHost.Quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Execute(line);
        }
    }

    /// <summary>
    /// Empty entries are dropped, so extra spaces are harmless; lines under two words are ignored,
    /// and an unknown command gets only the final one-frame run.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 2) return;
        if (words[0] == "wait")
        {
            EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        if (words[0] == "drag" && words.Length < 3)
        {
            Console.WriteLine("drag needs a distance: drag NAME DX");
            return;
        }
        // key has no return and falls through to the final run, giving the press one frame; the
        // name must be a KeyCode member such as F1.
        if (words[0] == "key") EngineHost.PressKey(Enum.Parse<KeyCode>(words[1]));
        if (words[0] == "look" || words[0] == "tap" || words[0] == "drag")
        {
            // Find sees only active objects, so a hidden target prints the message instead of
            // getting events.
            GameObject target = GameObject.Find(words[1]);
            if (target == null)
            {
                Console.WriteLine("no active object " + words[1]);
                return;
            }
            if (words[0] == "look")
            {
                Console.Write(Look(target.transform, ""));
                return;
            }
            Pointer(target, words[0] == "drag" ? float.Parse(words[2], CultureInfo.InvariantCulture) : (float?)null);
        }
        // Tap, drag and key all end with a zero-length run, so work the handlers schedule gets a
        // frame before the next command.
        EngineHost.Run(0f);
    }

    /// <summary>
    /// ExecuteHierarchy calls the first matching handler on the target or its nearest ancestor; no
    /// raycast or EventSystem is involved, and the mouse sits at the integer screen centre, e.g.
    /// (540, 960) on 1080×1920.
    /// </summary>
    static void Pointer(GameObject target, float? dragBy)
    {
        PointerEventData data = new PointerEventData(null);
        data.pointerPressRaycast.gameObject = target;
        data.pointerCurrentRaycast.gameObject = target;
        Vector3 mouse = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        EngineHost.SetMousePosition(mouse);
        if (dragBy == null)
        {
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler);
            return;
        }
        // Only the host's mouse moves, by dragBy on x between begin and drag; position and delta
        // in the event data stay at their defaults.
        ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.beginDragHandler);
        EngineHost.SetMousePosition(mouse + new Vector3(dragBy.Value, 0, 0));
        ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.dragHandler);
        ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.endDragHandler);
    }

    /// <summary>The active subtree as the screen shows it.</summary>
    public static string Look(Transform t, string indent)
    {
        // Position and angle appear only when nonzero, with one decimal, e.g. " x=120.0"; "grey"
        // means the image's red channel is below 1, as with Color.gray.
        StringBuilder sb = new StringBuilder(indent + t.name);
        if (t.localPosition.x != 0) sb.AppendFormat(CultureInfo.InvariantCulture, " x={0:F1}", t.localPosition.x);
        if (t.localPosition.y != 0) sb.AppendFormat(CultureInfo.InvariantCulture, " y={0:F1}", t.localPosition.y);
        if (t.localEulerAngles.z != 0) sb.AppendFormat(CultureInfo.InvariantCulture, " z={0:F1}", t.localEulerAngles.z);
        Text text = t.GetComponent<Text>();
        if (text != null) sb.Append(" text=\"" + text.text + "\"");
        Image image = t.GetComponent<Image>();
        if (image != null) sb.Append(" sprite=" + image.sprite + (image.color.r < 1 ? " grey" : ""));
        Animator animator = t.GetComponent<Animator>();
        if (animator != null && animator.CurrentState != null) sb.Append(" state=" + animator.CurrentState);
        AudioSource audio = t.GetComponent<AudioSource>();
        if (audio != null) sb.AppendFormat(CultureInfo.InvariantCulture, " clip={0} volume={1}", audio.clip, audio.volume);
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++)
        {
            // Only children whose own active flag is set are listed, each nesting level two spaces
            // deeper; an inactive child's whole subtree is skipped.
            if (t.GetChild(i).gameObject.activeSelf) sb.Append(Look(t.GetChild(i), indent + "  "));
        }
        return sb.ToString();
    }
}
