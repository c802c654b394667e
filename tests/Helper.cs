using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the example host, with fresh settings, and plays the player's lines.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    protected static void play(params string[] lines) { foreach (string line in lines) Program.Run(line); }
    protected static GameObject find(string name) { return System.Array.Find(Object.FindObjectsOfType<Transform>(), t => t.name == name)?.gameObject; }
    protected static string text(string name) { return find(name).GetComponent<UILabel>().text; }
}
