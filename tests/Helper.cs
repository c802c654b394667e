/*
 * Gives each test a freshly started game driven through text commands passed to Program.Run: the
 * constructor resets the host, clears saved preferences and starts the program. The helpers then
 * play lines, read labels and find objects. Parallel runs are switched off because the host, the
 * console and PlayerPrefs are shared statics.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the example host with no settings saved, and plays a player's lines.
public abstract class GameTest
{
    /// <summary>
    /// Preferences are cleared before Program.Start, so every test starts from the default
    /// settings.
    /// </summary>
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    protected static void play(params string[] lines) { foreach (string line in lines) Program.Run(line); }

    /// <summary>
    /// Swaps in a StringWriter to capture whatever the lines print. The finally restores the
    /// original writer even when a line throws.
    /// </summary>
    protected static string said(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { play(lines); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Unlike the constructor, this keeps PlayerPrefs, so a test can check what survives between
    /// runs.
    /// </summary>
    protected static void restart() { Host.Reset(); Program.Start(); }
    protected static void home() { play("click Splash"); }
    protected static void table() { home(); play("click Next", "wait 0.1"); }
    protected static void load(int scene) { SceneManager.LoadScene(scene); play("wait 0.2"); }
    protected static T get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    protected static GameObject find(string name) { return Program.Find(name); }
    protected static string text(string name) { return find(name).GetComponent<UILabel>().text; }
    protected static Card card(string name) { return find(name).GetComponent<Card>(); }
}
