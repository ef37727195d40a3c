using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the console player afresh, with no saved keys unless a test sets them, and drives it with
/// the commands that a person types.
/// </summary>
public abstract class PlayerTest {
    protected readonly StringWriter output = new StringWriter();

    protected static GameManager Game {
        get { return GameManager.Instance; }
    }

    protected PlayerTest() {
        System.Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Game.PanelMenu = string.Empty;
        Game.DebugGame = false;
    }

    protected static void Run(params string[] lines) {
        foreach (string line in lines) {
            Player.Run(line);
        }
    }

    protected static T Get<T>(string name) where T : class {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name) {
        return GameObject.Find(name) != null;
    }

    protected static string Sprite(string name) {
        return Get<UISprite>(name).spriteName;
    }

    protected static string Label(string name) {
        return Get<UILabel>(name).text;
    }

    /// <summary>Splash, LoadScene, then the menu with its buttons shown.</summary>
    protected static void StartToMenu() {
        Player.Start();
        Run("wait 7.2");
    }

    protected static void StartToSelectMode() {
        StartToMenu();
        Run("click Play", "wait 1.1");
    }

    /// <summary>Picks the mode, opens HowTo, taps Go and waits for the mode's scene to load.</summary>
    protected static void StartMode(string mode) {
        StartToSelectMode();
        Run("click " + mode, "click Continue", "wait 1.1", "click Go", "wait 2.1");
    }

    /// <summary>As StartMode, then through Ready-Go into play.</summary>
    protected static void PlayMode(string mode) {
        StartMode(mode);
        Run("wait 4.1");
    }
}
