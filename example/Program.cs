// The console host: loads scene 0, runs frames of 0.1 s and turns each typed line into a player's input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public const float frame = 0.1f;

    /// <summary>
    /// Each line is echoed after "&gt; " so a piped transcript shows the commands; an exception
    /// from a command is printed and reading goes on, until input ends or a quit sets
    /// Application.ended.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Application.ended && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("Can't do that: " + e.Message); }
        }
    }

    /// <summary>
    /// Register has to come before the first Frame: LoadScene only records the index, and the
    /// builder is looked up when that frame ends.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        // The first frame loads scene 0 and the second starts it, both at time 0, as the engine's first frame.
        Host.Frame(0);
        Host.Frame(0);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // A second word is looked up even for key and wait, where a null target does no harm; only
        // click, send and slide require one.
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        if (target == null && new[] { "click", "send", "slide" }.Contains(words[0]))
        {
            Console.WriteLine("No active object named " + words.ElementAtOrDefault(1));
            return;
        }
        // A case whose when clause fails, such as send without a method or slide with an
        // unreadable number, falls through to the default message.
        switch (words[0])
        {
            case "click":
                target.SendMessage("OnClick");
                step();
                break;
            case "send" when words.Length > 2:
                // Words after the method are rejoined with single spaces and typed by value: "send
                // X M 3" passes the int 3, "send X M a  b" the string "a b".
                target.SendMessage(words[2], words.Length > 3 ? value(string.Join(' ', words.Skip(3))) : null);
                step();
                break;
            case "slide" when words.Length > 2 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float slid):
                target.GetComponent<UISlider>().value = slid;
                target.SendMessage("OnSliderChange");
                step();
                break;
            case "key" when words.Length > 1 && Enum.TryParse(words[1], out KeyCode key):
                step(key);
                break;
            case "wait" when words.Length > 1 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                // A partial frame rounds up: wait 0.25 runs frames with 0.25, 0.15 and 0.05 left,
                // then stops at -0.05; a wait of 0 or less runs none.
                for (double left = seconds; left > 1e-4 && !Application.ended; left -= frame)
                    Host.Frame(frame);
                break;
            case "show":
                show();
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    // The frame in which the input comes; a scene that loads in it starts in the next, before the player sees it.
    static void step(KeyCode key = KeyCode.None)
    {
        // A reload of the same index leaves loaded unchanged and so gets no extra frame.
        int scene = SceneManager.loaded;
        Host.Frame(frame, key);
        if (SceneManager.loaded != scene) Host.Frame(frame);
    }

    public static GameObject Find(string name)
    {
        // FindObjectsOfType skips inactive objects, so a hidden one is reported as missing; with
        // repeated names the earliest created wins.
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
    }

    static object value(string text)
    {
        // Int is tried first, so "3" stays an int and "3.5" becomes a float; bool takes "true" in
        // any letter case; the rest stays text.
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole)) return whole;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) return number;
        if (bool.TryParse(text, out bool flag)) return flag;
        return text;
    }

    static void show()
    {
        Console.WriteLine("Scene " + SceneManager.loaded);
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject))
        {
            UILabel label = g.GetComponent<UILabel>();
            UITexture texture = g.GetComponent<UITexture>();
            UI2DSprite sprite = g.GetComponent<UI2DSprite>();
            // Only objects with a label, texture or 2D sprite are listed; a label's color shows
            // when not all zero, and the position when x is not zero.
            if (label == null && texture == null && sprite == null) continue;
            string line = "  " + g.name;
            if (label != null) line += ": \"" + label.text + "\"" + (label.color != default(Color) ? " " + label.color : "");
            if (texture?.mainTexture != null) line += " [" + texture.mainTexture.name + "]";
            if (sprite != null) line += " fill " + sprite.fillAmount.ToString(CultureInfo.InvariantCulture);
            if (g.transform.position.x != 0) line += " at " + g.transform.position;
            Console.WriteLine(line);
        }
        foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying))
            Console.WriteLine("  " + source.gameObject.name + " plays " + source.clip.name);
    }
}
